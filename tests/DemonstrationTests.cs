using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rendezesek.Tests
{
    public class DemonstrationTests
    {
        [Fact]
        public void BubbleSortEndsSorted()
        {
            Buborek w = Ui.Open(p => new Buborek(p));
            Ui.StepUntil(w, () => Ui.Get<bool>(w, "ordered"));
            Ui.AssertAscending(Ui.Get<List<Label>>(w, "ElementListDisplay"));
            w.Dispose();
        }

        /// <summary>
        /// A typed value with a fractional part is taken as a whole number.
        /// </summary>
        [Fact]
        public void InsertionSortEndsSorted()
        {
            Beszuro w = Ui.Open(p => new Beszuro(p));
            Ui.Click(w, "UserInput_button");
            Ui.Get<List<NumericUpDown>>(w, "UserInput")[0].Value = 3.5m;
            Ui.Click(w, "UserInput_button");
            Ui.StepUntil(w, () => Ui.Get<bool>(w, "ordered"));
            Ui.AssertAscending(Ui.Get<List<Label>>(w, "ElementListDisplay"));
            w.Dispose();
        }

        /// <summary>
        /// A stop right after a winner has left its leaf, before it reaches the result row, gives
        /// back the tree as it was, unused slots included; a new run then sorts it.
        /// </summary>
        [Fact]
        public void TournamentSortFillsResultSortedAlsoAfterStop()
        {
            Verseny w = Ui.Open(p => new Verseny(p));
            Ui.Get<NumericUpDown>(w, "inputSize").Value = 6;
            List<Label> tree = Ui.Get<List<Label>>(w, "ElementListDisplay");
            List<string> before = tree.Select(l => l.Text + l.BackColor).ToList();
            Ui.StepUntil(w, () => Ui.Get<bool>(w, "resultAdd") && Ui.Get<List<int>>(w, "Result").Count > 0);
            Ui.Click(w, "UserControlStop_button");
            Assert.Equal(before, tree.Select(l => l.Text + l.BackColor));
            Ui.StepUntil(w, () => Ui.Get<bool>(w, "ordered"));
            Ui.AssertAscending(Ui.Get<List<Label>>(w, "ResultDisplay"));
            w.Dispose();
        }

        [Fact]
        public void HeapSortFillsResultSorted()
        {
            Kupac w = Ui.Open(p => new Kupac(p));
            Ui.StepUntil(w, () => Ui.Get<bool>(w, "ordered"));
            Ui.AssertAscending(Ui.Get<List<Label>>(w, "ResultDisplay"));
            w.Dispose();
        }

        [Fact]
        public void HeapSorterTakesOutASingleElement()
        {
            List<int> removed = new List<int>();
            HeapSorter sorter = new HeapSorter(new List<int> { 7 });
            sorter.NumbersSwapped += (s, e) => { };
            sorter.NumsCompared += (s, e) => { };
            sorter.Completed += (s, e) => { };
            sorter.RoundEnded += (s, e) => removed.Add(e.Index);
            sorter.NextStep();
            sorter.NextStep();
            Assert.Equal(new[] { 0 }, removed);
        }

        [Theory]
        [InlineData(3)]
        [InlineData(8)]
        public void QuickSortEndsSorted(int size)
        {
            GyorsRend w = Ui.Open(p => new GyorsRend(p));
            Ui.Get<NumericUpDown>(w, "inputSize").Value = size;
            // Ordered, with no pivot swap or insertion result still waiting to be shown.
            Ui.StepUntil(w, () => Ui.Get<QuickSorter>(w, "quickSorter").Ordered
                && !Ui.Get<bool>(w, "pivotSwap") && !Ui.Get<bool>(w, "tooShort"));
            Ui.AssertAscending(Ui.Get<List<Label>>(w, "ElementListDisplay"));
            w.Dispose();
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void BucketSortShowsDatesAscending(int variant)
        {
            Edeny w = Ui.Open(p => new Edeny(p));
            Ui.Get<ComboBox>(w, "whichBucket").SelectedIndex = variant;
            Ui.StepUntil(w, () => Ui.Get<bool>(w, "ordered"));
            Ui.AssertAscending(Ui.Get<List<Label>>(w, "ElementListDisplay"));
            w.Dispose();
        }

        /// <summary>
        /// The sorters raise their round and completion events only to subscribers.
        /// </summary>
        [Fact]
        public void BucketSortersRunWithoutSubscribers()
        {
            List<DateTime> dates = new List<DateTime> { new DateTime(2001, 5, 3), new DateTime(2000, 7, 1) };
            foreach (BucketSorter sorter in new BucketSorter[] { new BucketForward(dates), new BucketBackwards(dates) })
                for (int i = 0; i < 4; i++)
                    sorter.NextStep();
        }

        /// <summary>
        /// Each variant sorts a typed grid size, and after a stop midway a new run sorts the same
        /// input again, with the arrow left on a bit column.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void RadixSortEndsAscendingAlsoAfterStop(int variant)
        {
            Radix w = Ui.Open(p => new Radix(p));
            Ui.Get<ComboBox>(w, "whichRadix").SelectedIndex = variant;
            // Typed counts, several rows and columns away from the start.
            Ui.Get<NumericUpDown>(w, "inputNum").Value = 12;
            Ui.Get<NumericUpDown>(w, "inputLength").Value = 7;
            List<string> input = new List<string>(Ui.Get<List<string>>(w, "ElementList"));
            for (int i = 0; i < 12; i++)
                Ui.Click(w, "NextStep_button");
            Ui.Click(w, "UserControlStop_button");
            Ui.StepUntil(w, () => Ui.Get<RadixSorter>(w, "radixSorter").Sorted);
            // The arrow stays on a bit column, so a later, smaller grid can erase it.
            Assert.InRange(Ui.Get<Pair<int, int>>(w, "arrowPos").Second, 0, 6);
            input.Sort(StringComparer.Ordinal);
            Assert.Equal(input, RadixRows(w));
            w.Dispose();
        }

        /// <summary>
        /// Once the last element of a piece is placed, no element is left to show.
        /// </summary>
        [Fact]
        public void RadixForwardShowsNoElementPastThePiece()
        {
            RadixForward sorter = new RadixForward(new List<string> { "0", "0" });
            sorter.NextStep();
            sorter.NextStep();
            Assert.Equal("", sorter.Up);
        }

        static List<string> RadixRows(Radix w)
        {
            int bits = Ui.Get<List<string>>(w, "ElementList")[0].Length;
            List<Label> labels = Ui.Get<List<Label>>(w, "ElementListDisplay");
            if (labels[0].Text == "")
                labels = Ui.Get<List<Label>>(w, "RadixBackwardsListBDisplay");
            return Enumerable.Range(0, labels.Count / bits)
                .Select(r => string.Concat(labels.Skip(r * bits).Take(bits).Select(l => l.Text))).ToList();
        }
    }
}
