using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rendezesek.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuOpensOneDemonstrationAndOneStatisticsWindowAtATime()
        {
            Kezdo menu = new Kezdo();
            menu.Show();
            Ui.Click(menu, "bubbleSort_button");
            Ui.Click(menu, "heapSort_button");
            Ui.Click(menu, "charts_button");
            Ui.Click(menu, "charts_button");
            Form[] open = Application.OpenForms.Cast<Form>().Where(f => f != menu && !f.IsDisposed).ToArray();
            Assert.Equal(2, open.Length);
            Assert.IsType<Buborek>(open[0]);
            Assert.IsType<Statisztika>(open[1]);
            foreach (Form f in open)
                f.Dispose();
            menu.Dispose();
        }
    }
}
