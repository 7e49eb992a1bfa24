/*
 * Runs quicksort one visible step per NextStep call and reports each step through events. The
 * pivot is always the first element of the current segment. The left and right indexes close in on
 * each other until they cross, and the place where they cross is recorded in breaks as the pivot's
 * final position. The partition swaps are not done here; they happen in the same shared list, and
 * only the insertion sort of short segments writes to it in this class. The flags newPivot,
 * tooShort and ordered decide which phase the next call runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendezesek
{
    class QuickSorter : SortDemonstration
    {
        /// <summary>
        /// This is the caller's list itself, not a copy, so insertion sort and the event handlers
        /// reorder the same values.
        /// </summary>
        List<int> elements;
        /// <summary>
        /// Holds the fixed positions in ascending order, with -1 and Count as sentinels. breaks[0]
        /// is the fixed position just before the segment being worked on, and breaks[1] is the one
        /// just after it.
        /// </summary>
        List<int> breaks;
        int pivotIndex, left_index, right_index;
        bool ordered;
        bool newPivot;
        bool tooShort;

        public event NewPivot NewPivotSelected;
        public event SwapNumbers NumbersSwapped;
        public event RoundEnd RoundEnded;
        public event IndexChange IndexChanged;
        public event QuickSortShort QuickSortShortEvent;

        /// <summary>
        /// For five or more elements, the first round partitions the whole list with pivot 0.
        /// Shorter lists go straight to insertion sort. Dropping the -1 sentinel leaves breaks as
        /// [Count], so the following SelectNewPivot sets ordered: with 4 elements, pivotIndex = 5,
        /// which is at least 3.
        /// </summary>
        public QuickSorter(List<int> Elements)
        {
            elements = Elements;
            breaks = new List<int>();
            left_index = 1;
            right_index = elements.Count - 1;
            pivotIndex = 0;
            breaks.Add(-1);
            breaks.Add(elements.Count);
            ordered = false;

            if (elements.Count > 4) newPivot = true;
            else
            {
                tooShort = true;
                left_index = 0;
                breaks.RemoveAt(0);
            }
        }

        public int Left_index { get { return left_index; } }
        public int Right_index { get { return right_index; } }
        public bool Ordered { get { return ordered; } }

        // It contains the sort's algorithm as a whole method
        public override void NextStep()
        {
            // This step only announces the segment and its pivot; no value moves.
            if (newPivot)               // Selecting a new pivot
            {
                OnNewPivotSelected(new NewPivotEventArgs(left_index, right_index, pivotIndex));
                newPivot = false;
            }
            else if (tooShort)          // Part of the list too short, insertion sort
            {
                // Sorts left_index..right_index in place, reports the sorted values, then picks
                // the next segment in the same call.
                List<int> list = new List<int>();
                InsertionSort(ref list);
                OnQuicksortShort(new QuickSortShortEventArgs(left_index, right_index, list));
                tooShort = false;
                SelectNewPivot();
            }
            else if (!ordered)          // Part of list long enough to continue sorting with pivot
            {
                if (left_index < right_index)   // until they meet
                {
                    // The swap is only reported; the window's handler exchanges the two values in
                    // this same list, as it moves the pivot at the round's end on its next step.
                    if (elements[left_index] >= elements[pivotIndex] && elements[right_index] < elements[pivotIndex])               // swap
                    {
                        OnNumbersSwapped(new SwapNumbersEventArgs(left_index, right_index));
                        left_index++; right_index--;
                        OnIndexChanged(new IndexChangeEventArgs(left_index, right_index));
                    }
                    else                        // indexes moving next only
                    {
                        // Both tests can succeed in one step, and each move is reported
                        // separately. At least one index always moves, because the only case where
                        // neither test holds is the swap case.
                        if (elements[left_index] < elements[pivotIndex])
                        {
                            left_index++;
                            OnIndexChanged(new IndexChangeEventArgs(left_index, right_index));
                        }
                        if (elements[right_index] >= elements[pivotIndex])
                        {
                            right_index--;
                            OnIndexChanged(new IndexChangeEventArgs(left_index, right_index));
                        }                        
                    }
                }
                else if (left_index == right_index) //only one element left
                {
                    // Settles the last unchecked element, which leaves left_index past
                    // right_index, so the next step ends the round. Left can reach Count and right
                    // can reach -1, so the check below keeps reported indexes within the list.
                    if (elements[left_index] < elements[pivotIndex]) left_index++;
                    else right_index--;
                    if (left_index < elements.Count && right_index >= 0) 
                        OnIndexChanged(new IndexChangeEventArgs(left_index, right_index));
                }
                else // indexes (left upper / right lower) after equality check
                {
                    
                    // right_index is now the last position holding a value below the pivot, or the
                    // pivot's own position if there is none. This is the pivot's final place.
                    OnRoundEnded(new RoundEndEventArgs(right_index));

                    // The new position lies between breaks[0] and breaks[1], so inserting at 1
                    // keeps breaks ascending.
                    breaks.Insert(1, right_index);  // go to breakes list for next round

                    SelectNewPivot();               // next pivot option
                }
            }
        }

        /// <summary>
        /// Uses adjacent swaps; j never goes below left_index, so values outside the segment stay
        /// put.
        /// </summary>
        private void InsertionSort(ref List<int> list)  // sorts the elements between the two indexes in place, then returns them in list
        {
            for (int i = left_index + 1; i <= right_index; i++)
            {
                int j = i - 1;
                while (j >= left_index && elements[j] > elements[j + 1])
                {
                    int el = elements[j];
                    elements[j] = elements[j + 1];
                    elements[j + 1] = el;
                    j--;
                }
            }

            list.Clear();
            for (int i = left_index; i <= right_index; i++)
                list.Add(elements[i]);
        }

        /// <summary>
        /// Drops leading boundaries that enclose at most one element, which is already in place.
        /// For example, [-1,1,10] loses -1, giving pivot 2 and the segment 3..9.
        /// </summary>
        private void SelectNewPivot()
        {
            while (breaks.Count > 1 && breaks[1] - breaks[0] <= 2) breaks.RemoveAt(0);

            pivotIndex = breaks[0] + 1; // new pivot at top
            // No segment is left once the pivot falls on the last element or past it. With breaks
            // [10] and 10 elements, the pivot is 11.
            if (pivotIndex >= elements.Count - 1)    // if the new pivot is at the array's last element, the algorithm has ended
                ordered = true;
            else
            {
                left_index = pivotIndex + 1;    // set indexes 
                if (breaks.Count > 1) right_index = breaks[1] - 1;
                else right_index = elements.Count - 1;

                // Handles a segment of at most four elements, pivot included. For pivot 3, left 4,
                // right 6: 4+2 >= 6, so 3..6 is insertion sorted. left_index is reset to the pivot
                // so the pivot is sorted too. Removing breaks[0] makes the segment's right
                // boundary the new start.
                if (left_index + 2 >= right_index)  // too short part, insert sort
                {
                    left_index = breaks[0] + 1;
                    if (breaks.Count > 1)
                        breaks.RemoveAt(0);
                    tooShort = true;
                }
                else newPivot = true;   // sort by pivot     
            }
        }

        private void Swap(int left, int right)
        {
            int el = elements[left];
            elements[left] = elements[right];
            elements[right] = el;
        }

        /// <summary>
        /// Each On method invokes its event directly, with this sorter as sender.
        /// </summary>
        protected virtual void OnNewPivotSelected(NewPivotEventArgs e)
        {
            NewPivotSelected(this, e);
        }

        protected virtual void OnNumbersSwapped(SwapNumbersEventArgs e)
        {
            NumbersSwapped(this, e);
        }

        protected virtual void OnRoundEnded(RoundEndEventArgs e)
        {
            RoundEnded(this, e);
        }

        protected virtual void OnIndexChanged(IndexChangeEventArgs e)
        {
            IndexChanged(this, e);
        }

        protected virtual void OnQuicksortShort(QuickSortShortEventArgs e)
        {
            QuickSortShortEvent(this, e);
        }
    }

    /// <summary>
    /// Carries the segment's scan bounds and pivot at the start of a partition round.
    /// </summary>
    public class NewPivotEventArgs : EventArgs
    {
        int left_index, right_index, pivot_index;
        public NewPivotEventArgs(int Left_index, int Right_index, int Pivot_index)
        {
            left_index = Left_index;
            right_index = Right_index;
            pivot_index = Pivot_index;
        }

        public int Left_index { get { return left_index; } }
        public int Right_index { get { return right_index; } }
        public int Pivot_index { get { return pivot_index; } }
    }

    /// <summary>
    /// Carries the two positions whose values are to be exchanged.
    /// </summary>
    public class SwapNumbersEventArgs : EventArgs
    {
        int left_index, right_index;
        public SwapNumbersEventArgs(int Left_index, int Right_index)
        {
            left_index = Left_index;
            right_index = Right_index;
        }

        public int Left_index { get { return left_index; } }
        public int Right_index { get { return right_index; } }
    }

    /// <summary>
    /// Index is the final pivot position for QuickSorter, the next round number for RadixForward,
    /// and the next character index for RadixBackwards.
    /// </summary>
    public class RoundEndEventArgs : EventArgs
    {
        int index;      
        public RoundEndEventArgs(int Index)
        {
            index = Index;
        }       
        public int Index { get { return index; } }
    }

    /// <summary>
    /// Carries the indexes after a move; they may be equal or already crossed.
    /// </summary>
    public class IndexChangeEventArgs : EventArgs
    {
        int left_index, right_index;
        public IndexChangeEventArgs(int Left_index, int Right_index)
        {
            left_index = Left_index;
            right_index = Right_index;
        }

        public int Left_index { get { return left_index; } }
        public int Right_index { get { return right_index; } }
    }
}
