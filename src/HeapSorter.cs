/*
 * Heap-sorts a list of ints in place, one visible step per NextStep call. It raises events so a
 * caller can show each comparison, swap, finished round and completion. NextStep first finishes
 * any pending sift-down. Otherwise it builds a max-heap bottom-up, checking sibling pairs level by
 * level against their parent. Once the heap is built, each round swaps the root to the end of the
 * shrinking heap and sifts the new root down. The flags and index fields carry the position
 * between calls, so the sort advances only through repeated NextStep calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Rendezesek
{
    internal class HeapSorter : SortDemonstration
    {
        #region Fields

        private List<int> elements;
        /// <summary>
        /// lower_index is the first index of the deepest tree level; current_lower_index is the
        /// last position still inside the heap and drops by one each round.
        /// </summary>
        private int lower_index,current_lower_index;
        /// <summary>
        /// While building, current_index is the left sibling of the pair being checked and
        /// current_margin is the width of the level being scanned; in rounds, current_index is the
        /// node being sifted down.
        /// </summary>
        private int current_index,current_margin;
        /// <summary>
        /// sub is the node a build-phase sift-down continues from; level_start is the first index
        /// of the level being scanned.
        /// </summary>
        private int sub, level_start;
        /// <summary>
        /// Index of the larger child found by the last comparison, exposed through Max_ind.
        /// </summary>
        private int max_ind;
        private bool toHeap, heap, ordered, haveToSub;

        #endregion

        #region Constructors

        public HeapSorter(List<int> Elements)
        {
            // Keeps the caller's list reference, so every swap happens in the caller's list.
            elements = Elements;
            setNumbers();
            // A single element has no pair to build a heap from, so it goes straight to the rounds.
            heap = false; ordered = false; toHeap = elements.Count > 1; haveToSub = false;
        }

        #endregion
        
        #region Properties

        public int Current_index
        {
            get { return current_index; }
        }

        public int Max_ind
        {
            get { return max_ind; }
        }

        public int Current_lower_index
        {
            get { return current_lower_index; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sums powers of two until the next one exceeds Count, to find the deepest level. For 6
        /// elements act_number ends at 8 and count at 7, so that level starts at 7 - 4 = 3 with
        /// width 4, and scanning begins at index 3.
        /// </summary>
        public void setNumbers()
        {
            int act_number = 1;
            int count = 0;
            while (act_number <= elements.Count)
            {
                count += act_number;
                act_number *= 2;
            }
            lower_index = count - act_number / 2;
            current_lower_index = elements.Count-1;
            current_index = lower_index;
            current_margin = act_number/2;
            level_start = lower_index;
        }

        private int ParentIndexSearch(int index)
        {
            // Zero-based array layout: children 3 and 4 both give parent 1.
            return (index + 1) / 2 - 1;
        }

        private int ChildIndexSearch(int index)
        {
            // Left child, so index 1 gives 3; the right child is the next index.
            return (index + 1) * 2 - 1;
        }

        private bool HasChild(int index)
        {
            // Counts only children still inside the heap, so sorted positions past
            // current_lower_index are ignored.
            return ChildIndexSearch(index) <= current_lower_index;
        }

        private void Swap(int ind1, int ind2)
        {
            int tmp = elements[ind1];
            elements[ind1] = elements[ind2];
            elements[ind2] = tmp;
        }

        /// <summary>
        /// Moves a build-phase sift-down one level. It swaps sub with its larger child if that
        /// child is bigger, and clears haveToSub once no swap happens or the moved value reaches a
        /// leaf.
        /// </summary>
        private void Sub()
        {
            if (ChildIndexSearch(sub) + 1 < elements.Count)
            {
                if (elements[ChildIndexSearch(sub)] < elements[ChildIndexSearch(sub) + 1]) max_ind = ChildIndexSearch(sub) + 1;
                else max_ind = ChildIndexSearch(sub);
            }
            else max_ind = ChildIndexSearch(sub);

            OnNumsCompared(new CompareNumsEventArgs(ChildIndexSearch(sub), ChildIndexSearch(sub) + 1, sub));

            if (elements[max_ind] > elements[sub])
            {
                Swap(max_ind, sub); OnNumbersSwapped(new SwapNumbersEventArgs(max_ind, sub));
                if (HasChild(max_ind)) sub = max_ind; else haveToSub = false;
            }
            else haveToSub = false;
        }

        /// <summary>
        /// One build step: the larger of the pair at current_index and current_index + 1 replaces
        /// their parent if it is bigger. A swap that pushes the old parent onto a node with
        /// children starts a sift-down through haveToSub.
        /// </summary>
        private void MakeHeap()
        {
            if (current_index + 1 < elements.Count)
            {
                if (elements[current_index] < elements[current_index + 1]) max_ind = current_index + 1;
                else max_ind = current_index;
            }
            else max_ind = current_index;

            OnNumsCompared(new CompareNumsEventArgs(current_index, current_index + 1, ParentIndexSearch(max_ind)));

            if (elements[max_ind] > elements[ParentIndexSearch(max_ind)])
            {
                Swap(max_ind, ParentIndexSearch(max_ind));
                OnNumbersSwapped(new SwapNumbersEventArgs(max_ind, ParentIndexSearch(max_ind)));
                if (HasChild(max_ind))
                {
                    haveToSub = true;
                    sub = max_ind;
                }
            }

            // Moves to the next pair in the level, or else up one level. For 6 elements the pairs
            // go 3, then 5, then 1 (level start 1, width 2); after that, index 0 with width 1 ends
            // the build.
            if (current_index + 2 < elements.Count && current_index + 2 < level_start + current_margin) current_index += 2;
            else
            {
                current_margin /= 2;
                current_index = level_start - current_margin; level_start = current_index;
            }

            // A width below 2 leaves only the root, which has no sibling pair, so the heap is
            // complete and the rounds start at the root.
            if (current_margin < 2)
            {
                heap = true; toHeap = false;current_index = 0;
            }
        }

        public override void NextStep()
        {
            // A pending sift-down must finish first, or a smaller value could stay above larger
            // ones.
            if (haveToSub) Sub();
            else if (toHeap) MakeHeap();
            else
            {
                if (!ordered)
                {
                    if (heap)
                    {
                        // The root holds the largest value left; it moves to the last heap
                        // position, which then leaves the heap.
                        Swap(0, current_lower_index); max_ind = 0;
                        OnNumbersSwapped(new SwapNumbersEventArgs(0, current_lower_index));
                        OnRoundEnded(new RoundEndEventArgs(current_lower_index));
                        elements[current_lower_index] = -1; current_lower_index--;
                        current_index = 0;
                        // With one element left it is already in place, so sorting completes.
                        if (current_lower_index > 0) heap = false;
                        else { ordered = true; OnCompleted(new CompleteEventArgs(0)); }
                    }
                    else
                    {
                        if (HasChild(current_index))
                        {
                            // A right child past current_lower_index is already sorted, so only
                            // the left child competes.
                            if (ChildIndexSearch(current_index) + 1 > current_lower_index) max_ind = ChildIndexSearch(current_index);
                            else
                            {
                                if (elements[ChildIndexSearch(current_index) + 1] > elements[ChildIndexSearch(current_index)])
                                    max_ind = ChildIndexSearch(current_index) + 1; else max_ind = ChildIndexSearch(current_index);
                            }

                            OnNumsCompared(new CompareNumsEventArgs(ChildIndexSearch(current_index), ChildIndexSearch(current_index) + 1, current_index));

                            if (elements[current_index] < elements[max_ind])
                            {
                                Swap(current_index, max_ind);
                                OnNumbersSwapped(new SwapNumbersEventArgs(current_index, max_ind));
                                // Follows the moved value down one level per call.
                                current_index = max_ind;
                            }
                            else heap = true;
                        }
                        // A leaf can go no further, so the heap is restored.
                        if (!HasChild(current_index)) heap = true;
                    }
                }
            }
        }
        #endregion

        #region Event invocations and delegates

        public event SwapNumbers NumbersSwapped;
        public event RoundEnd RoundEnded;
        public event Complete Completed;
        public event CompareNums NumsCompared;

        protected virtual void OnNumbersSwapped(SwapNumbersEventArgs e)
        {
            NumbersSwapped(this, e);
        }

        protected virtual void OnRoundEnded(RoundEndEventArgs e)
        {
            RoundEnded(this, e);
        }

        protected virtual void OnCompleted(CompleteEventArgs e)
        {
            Completed(this, e);
        }

        protected virtual void OnNumsCompared(CompareNumsEventArgs e)
        {
            NumsCompared(this, e);
        }

        #endregion
    }
}
