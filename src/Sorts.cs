using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendezesek
{
    /// <summary>
    /// Counts comparisons and swaps for several sorts, each on a private copy of the list, and
    /// raises NotifyEvent with the running totals so a caller can follow progress.
    /// </summary>
    public class Sorts
    {
        List<int> elements;
        /// <summary>
        /// OnNotifyEvent invokes this without a null check, so a handler must be attached before
        /// any sort is run.
        /// </summary>
        public event Notify NotifyEvent;

        public Sorts(List<int> Elements)
        {
            elements = Elements;
        }

        public List<int> Elements
        {
            get { return elements; }
            set { elements = value; }
        }

        private void Swap(ref List<int> elements, int ind1, int ind2)
        {
            int el = elements[ind1];
            elements[ind1] = elements[ind2];
            elements[ind2] = el;
        }

        public void BubbleSort()
        {
            int compares = 0; int swaps = 0;
            List<int> list = new List<int>(elements);

            // After each outer pass the largest remaining value has bubbled to index i-1, so the
            // inner loop shrinks by one each time.
            for (int i = list.Count; i > 0; i--)
            {
                for (int j = 0; j < i - 1; j++)
                {
                    if (list[j] > list[j + 1])
                    {
                        Swap(ref list, j, j + 1);
                        swaps++;
                    }
                    compares++;
                }
                OnNotifyEvent(new NotifyEventArgs(compares, swaps));
            }
            OnNotifyEvent(new NotifyEventArgs(compares, swaps));
        }

        
        public void InsertionSort()
        {
            int compares = 0; int swaps = 0;
            List<int> list = new List<int>(elements);

            for (int i = 1; i < list.Count; i++)
            {
                int j = i - 1;
                // Every loop test that reaches the value comparison counts once; the swap branch
                // counts the true outcomes here.
                while (j >= 0 && list[j] > list[j + 1])
                {
                    Swap(ref list, j, j + 1);
                    swaps++;
                    compares++;
                    j--;
                }
                // Counts the final false comparison that stopped the loop; when j fell below zero
                // no value comparison was made, so nothing is added.
                if (j >= 0)
                    compares++;

                OnNotifyEvent(new NotifyEventArgs(compares, swaps));
            }

            OnNotifyEvent(new NotifyEventArgs(compares, swaps));
        }


        public void QuickSort()
        {
            List<int> list = new List<int>(elements);
            int left_index = 0, right_index = list.Count - 1;
            int compares = 0, swaps = 0;

            // The bounds are passed by ref because Move shifts them to where the partition
            // stopped, and QS reads those moved bounds to pick the two sub-ranges. An empty list
            // has nothing to partition.
            if (list.Count > 0)
                QS(ref list, ref left_index, ref right_index, ref compares, ref swaps);
            OnNotifyEvent(new NotifyEventArgs(compares, swaps));
        }

        private void QS(ref List<int> list, ref int left_index, ref int right_index, ref int compares, ref int swaps)
        {
            // Keeps the original bounds, since Move overwrites left_index and right_index with the
            // positions where its scan ended.
            int left = left_index, right = right_index;

            Move(ref list, ref left_index, ref right_index, ref compares, ref swaps);
            // After Move, right_index is the final pivot position, so the left part spans from
            // left up to right_index - 1 and the right part from left_index to right; a part of
            // fewer than two elements is not recursed into.
            if (left < right_index - 1)
                QS(ref list, ref left, ref right_index, ref compares, ref swaps);
            if (left_index < right)
                QS(ref list, ref left_index, ref right, ref compares, ref swaps);

            OnNotifyEvent(new NotifyEventArgs(compares, swaps));
        }

        private void Move(ref List<int> list, ref int left_index, ref int right_index, ref int compares, ref int swaps)
        {
            // The first element of the range is the pivot; the scan starts one place to its right
            // and ends with the pivot swapped to right_index.
            int pivot = left_index;
            for (left_index = left_index + 1; left_index <= right_index; )
            {
                if (list[left_index] > list[pivot] && list[right_index] < list[pivot])
                {
                    Swap(ref list, left_index, right_index);
                    left_index = left_index + 1;
                    right_index = right_index - 1;
                    swaps = swaps + 1;
                    // Two comparisons decided this swap, so two are counted.
                    compares = compares + 2;
                }
                else
                {
                    if (list[left_index] <= list[pivot]) left_index = left_index + 1;
                    if (list[right_index] >= list[pivot]) right_index = right_index - 1;                           
                    // Counts four: the two in the failed combined test and the two in the
                    // single-index tests.
                    compares = compares + 4;                    
                }
            }
            // When the scans cross, right_index holds the last value not greater than the pivot,
            // so the pivot lands between the smaller and the larger values.
            Swap(ref list, pivot, right_index);
            swaps = swaps + 1;
        }


        public void TournamentSort()
        {
            List<int> list = new List<int>(elements);
            List<int> sortedList = new List<int>();
            int compares = 0;
            int swaps = 0;

            MakeTree(ref list, ref compares, ref swaps);
            OnNotifyEvent(new NotifyEventArgs(compares, swaps));

            int matchIndex = FindIndex(list);
            // -1 marks a taken slot, so the tournament assumes all input values are greater than
            // -1. An empty list has no winner to take.
            if (list.Count > 0)
            {
                sortedList.Insert(0, list[matchIndex]);
                list[matchIndex] = -1;
            }

            // Runs Count-1 more times; with the first winner taken before the loop, every element
            // is extracted once.
            for (int i = 0; i < elements.Count - 1; i++)
            {
                NextRound(ref list, matchIndex, ref compares, ref swaps);
                matchIndex = FindIndex(list);
                // Winners come out largest first, so inserting at the front leaves sortedList
                // ascending.
                sortedList.Insert(0, list[matchIndex]);
                list[matchIndex] = -1;
                OnNotifyEvent(new NotifyEventArgs(compares, swaps));
            }
            OnNotifyEvent(new NotifyEventArgs(compares, swaps));
        }

        /// <summary>
        /// Builds the bracket upward: each round's winners are put in front of the list, so at the
        /// end index 0 is the root and the children of i sit at 2i+1 and 2i+2, as in a heap.
        /// </summary>
        private void MakeTree(ref List<int> list, ref int compares, ref int swaps)
        {
            int currentCount = list.Count;

            int index = 0;

            // Legyen a listaelemek száma a legközelebbi 2 hatványa
            int width = 1;
            while (width < list.Count) width *= 2;

            // width is the current level's width, padded to a power of two; for 5 elements it
            // starts at 8, then runs 4, 2, 1.
            while (width > 1)
            {
                List<int> actualRound = new List<int>();

                // Körönként hasonlítja össze az egymás mellett levő számokat
                for (int j = index; j < currentCount; j += 2)
                {
                    if (j + 1 < currentCount)
                    {
                        compares++;
                        if (list[j] < list[j + 1])
                            actualRound.Add(list[j + 1]);
                        else actualRound.Add(list[j]);
                    }
                    else actualRound.Add(list[j]);
                }

                currentCount = actualRound.Count;                // Elemek aktuális száma  
                width /= 2;                                      // A fa szélessége                
                // Pads each level to that width with -1 so the positions of the level below keep
                // the 2i+1 child layout.
                for (int j = currentCount; j < width; j++)       // Kiegészítés -1-re, hogy tudjuk hol nem szabad keresni
                    actualRound.Add(-1);

                list = actualRound.Concat(list).ToList();  // Lista bővítése
            }
        }

        /// <summary>
        /// Descends from the root along the path that holds the winner's value, marking each inner
        /// node -1, and returns the leaf where the winner started.
        /// </summary>
        private int FindIndex(List<int> list)
        {
            int matchIndex = 0;
            while (HasChild(list, matchIndex))
            {
                int m_i = matchIndex;
                int ch_i = ChildIndexSearch(matchIndex);
                // The winner is copied into one child; the right child is chosen only when it
                // holds the same value, otherwise the left is.
                if (ch_i + 1 < list.Count && list[ch_i + 1] == list[matchIndex]) matchIndex = ch_i + 1;
                else matchIndex = ch_i;
                list[m_i] = -1;
            }
            return matchIndex;
        }

        /// <summary>
        /// Replays the matches from the emptied leaf up to the root so each parent again holds the
        /// larger of its two children.
        /// </summary>
        private void NextRound(ref List<int> list, int ind, ref int compares, ref int swaps)
        {
            int matchInd = 0, parInd = 0;

            // a gyökerig menjen fel az eltűnő elemtől
            while (ind > 0)
            {
                // With 0-based indexing an odd index is a left child, whose partner is at ind+1;
                // an even index is a right child, whose partner is at ind-1.
                int plus = (ind % 2 == 0) ? -1 : 1;     // ha páros, a bal a párja, máshol a jobb (indexelés kezdődik 0-val)

                if (ind + plus < list.Count)
                {
                    if (list[ind] < list[ind + plus]) matchInd = ind + plus;  // hasonlitas a bracketing fa elemei közt
                    else matchInd = ind;
                    compares++;
                }
                else matchInd = ind;

                parInd = ParentIndexSearch(ind);                  // szülő bejelölése
                list[parInd] = list[matchInd];                  // szülő átállítása
                ind = parInd;                                   // indexváltás
            }
        }

        public void HeapSort()
        {
            List<int> list = new List<int>(elements);
            List<int> sortedList = new List<int>();

            int compares = 0, swaps = 0;

            MakeHeap(ref list, 0, ref compares, ref swaps); // Heapsorting
            OnNotifyEvent(new NotifyEventArgs(compares, swaps));

            // The maximum is taken from the root, then the last leaf is moved to the root and the
            // list shrinks, so Down only has to repair from index 0. An empty list has no root.
            if (list.Count > 0)
            {
                sortedList.Add(list[0]); Swap(ref list, 0, list.Count - 1);          // Adj hozzá a legelsőt a sorted listához
                list.RemoveAt(list.Count - 1);
            }

            while (list.Count > 1)                                // Amíg egynél több elem marad a kupacban
            {
                Down(ref list, 0, ref compares, ref swaps);                      // uj heapify
                OnNotifyEvent(new NotifyEventArgs(compares, swaps));
                sortedList.Insert(0, list[0]);      // Adj hozzá a sorted listának 

                Swap(ref list, 0, list.Count - 1);              // A gyökeret az utolsó levéllel cseréljük, majd eltávolítjuk
                list.RemoveAt(list.Count - 1);
            }
            // A single element was already taken before the loop, leaving the heap empty.
            if (list.Count > 0)
                sortedList.Insert(0, list[0]);
            OnNotifyEvent(new NotifyEventArgs(compares, swaps));
        }

        /// <summary>
        /// Builds the max-heap bottom up: both subtrees are made into heaps before the root is
        /// sifted down.
        /// </summary>
        private void MakeHeap(ref List<int> list, int ind, ref int compares, ref int swaps)
        {
            if (HasChild(list, ind))
            {
                int new_ind = ChildIndexSearch(ind);          // Új index a gyerek indexére állítjuk

                MakeHeap(ref list, new_ind, ref compares, ref swaps);             // bal oldali gyerekelemet balrarendezze
                if (new_ind + 1 < list.Count) MakeHeap(ref list, new_ind + 1, ref compares, ref swaps);  // jobb oldali gyerekelemet jobbrarendezze ha van

                Down(ref list, ind, ref compares, ref swaps);                  // Lesüllyesztés
            }
        }

        /// <summary>
        /// Sift-down: swaps the node with its larger child until neither child is larger; two
        /// comparisons are counted per level when a right child exists.
        /// </summary>
        private void Down(ref List<int> list, int ind, ref int compares, ref int swaps)
        {
            bool go = true;
            while (HasChild(list, ind) && go) // amíg van gyerekelem és folytatni kell
            {
                int new_ind = ChildIndexSearch(ind);           // Megnézzük a gyerekelem indexét
                int max_ind;

                if (new_ind + 1 < list.Count)
                {
                    if (list[new_ind] < list[new_ind + 1])
                        max_ind = new_ind + 1;    // megkeressük a maximum értéket balról-jobbra
                    else max_ind = new_ind;
                    compares++;
                }
                else max_ind = new_ind;

                if (list[max_ind] > list[ind])            // ha a gyerek nagyobb a szülőnél, akkor felcserélni
                {
                    Swap(ref list, max_ind, ind);    // Cseréljel
                    ind = max_ind;                                      // Gyerekelem beállítása a hasonlításhozz            
                    swaps++;
                }
                else go = false;                                // Kilép
                compares++;
            } // While vége
        }

        // Az indexeléshez

        private int ParentIndexSearch(int index)
        {
            // The parent of i is (i+1)/2-1 with truncation, for example 5 gives 2 and 6 gives 2.
            return (index + 1) / 2 - 1;
        }

        private int ChildIndexSearch(int index)
        {
            // The left child of i is 2i+1; the right child, when it exists, is the next index.
            return (index + 1) * 2 - 1;
        }

        private bool HasChild(List<int> list, int index)
        {
            return ChildIndexSearch(index) <= list.Count - 1;
        }

        protected virtual void OnNotifyEvent(NotifyEventArgs e)
        {
            NotifyEvent(this, e);
        }


    }

    public class NotifyEventArgs : EventArgs
    {
        int compares;
        int swaps;
        public NotifyEventArgs(int Compares, int Swaps)
        {
            compares = Compares;
            swaps = Swaps;
        }
        public int Compares { get { return compares; } }
        public int Swaps { get { return swaps; } }
    }




}
