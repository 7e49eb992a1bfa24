using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rendezesek.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuOpensOneDemonstrationAtATime()
        {
            Kezdo menu = new Kezdo();
            menu.Show();
            Ui.Click(menu, "bubbleSort_button");
            Assert.True(menu.Demonstrating);
            Ui.Click(menu, "heapSort_button");
            Form[] open = Application.OpenForms.Cast<Form>().Where(f => f != menu && !f.IsDisposed).ToArray();
            Assert.Single(open);
            Assert.IsType<Buborek>(open[0]);
            open[0].Dispose();
            menu.Dispose();
        }
    }
}
