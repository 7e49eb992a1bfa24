using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Rendezesek.Tests
{
    public class StatisticsTests
    {
        /// <summary>
        /// Checks the chosen sorts, sets the input as the file input does, presses START and
        /// waits until the worker has finished and the chart is drawn.
        /// </summary>
        static Statisztika Run(List<int> input, params int[] chosen)
        {
            Statisztika w = Ui.Open(p => new Statisztika(p));
            List<CheckBox> algorithms = Ui.Get<List<CheckBox>>(w, "Algorithms");
            for (int i = 0; i < algorithms.Count; i++)
                algorithms[i].Checked = chosen.Contains(i);
            Ui.Get<Sorts>(w, "sorts").Elements = input;
            Ui.Click(w, "start_button");
            for (int i = 0; !Ui.Get<ComboBox>(w, "stats_choose").Visible; i++)
            {
                Assert.True(i < 1000, "the statistics do not finish");
                Thread.Sleep(10);
                Application.DoEvents();
            }
            return w;
        }

        static List<string> Table(Statisztika w)
        {
            return Ui.Get<List<List<Label>>>(w, "statistics_labels").Skip(1)
                .Where(row => row[0].Text != "")
                .Select(row => row[0].Text + ": " + row[1].Text + ", " + row[2].Text).ToList();
        }

        [Fact]
        public void CountsAreThoseOfARealSort()
        {
            Statisztika w = Run(new List<int> { 2, 1, 4, 3 }, 0, 1, 2, 3, 4);
            Assert.Equal(new[] {
                "Buborék rendezés: 6, 2",
                "Beszúró rendezés: 4, 2",
                "Versenyrendezés: 9, 0",
                "Kupacrendezés: 6, 3",
                "Gyorsrendezés: 12, 2" }, Table(w));
            w.Dispose();
        }

        /// <summary>
        /// An empty file and a file of one number are counted and drawn as well.
        /// </summary>
        [Fact]
        public void CountsOfAnEmptyAndAOneElementInput()
        {
            foreach (List<int> input in new[] { new List<int>(), new List<int> { 5 } })
            {
                Statisztika w = Run(input, 0, 1, 2, 3, 4);
                Assert.Equal(new[] {
                    "Buborék rendezés: 0, 0",
                    "Beszúró rendezés: 0, 0",
                    "Versenyrendezés: 0, 0",
                    "Kupacrendezés: 0, 0",
                    "Gyorsrendezés: 0, " + input.Count }, Table(w));
                w.Dispose();
            }
        }

        /// <summary>
        /// A line that is not a number keeps the input and shows the error text.
        /// </summary>
        [Fact]
        public void FileWithANonNumericLineIsRefused()
        {
            Statisztika w = Ui.Open(p => new Statisztika(p));
            List<int> input = Ui.Get<Sorts>(w, "sorts").Elements;
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "3\nhárom\n");
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = file;
            typeof(Statisztika).GetMethod("openFile_dialog_FileOk", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(w, new object[] { dialog, new CancelEventArgs() });
            File.Delete(file);
            Assert.Same(input, Ui.Get<Sorts>(w, "sorts").Elements);
            Assert.Equal("Nem sikerült megnyitni a file-t!", Ui.Get<Label>(w, "fileOpened_help").Text);
            w.Dispose();
        }

        [Fact]
        public void SwapChartDrawsWhenEveryCountIsZero()
        {
            Statisztika w = Run(new List<int> { 2, 1, 4, 3 }, 2);
            Ui.Get<ComboBox>(w, "stats_choose").SelectedIndex = 1;
            Assert.Equal(new[] { "Versenyrendezés: 9, 0" }, Table(w));
            w.Dispose();
        }
    }
}
