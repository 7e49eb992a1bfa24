/*
 * Performs bubble sort on the caller's list in place, one comparison per NextStep call, raising
 * events so each step can be shown. current_index walks the unsorted front part, and right_index
 * marks where the sorted tail starts. Each finished pass lowers right_index by one, and Completed
 * fires once it reaches 1.
 */
using System.Collections.Generic;

namespace Rendezesek {
    internal class BubbleSorter : SortDemonstration {
        List<int> elements;
        int current_index;
        int right_index;
        bool swapped;
        
        public BubbleSorter(List<int> Elements) {
            elements = Elements;
            current_index = 0;
            // Everything from right_index onward is treated as already in its final place.
            right_index = elements.Count;
            swapped = false;
        }
        public override void NextStep() {
            if (right_index > 1) {
                if (current_index < right_index - 1) {
                    if (elements[current_index] > elements[current_index + 1]) {
                        Swap(current_index, current_index + 1);
                        OnNumbersSwapped(new SwapNumbersEventArgs(current_index, current_index + 1));
                        swapped = true;
                        current_index++;
                    }
                    else {
                        current_index++;
                        // Reports the pair after advancing, which is the next pair to be compared.
                        OnIndexChanged(new IndexChangeEventArgs(current_index, current_index + 1));
                    }    
                }
                // For [3,1]: step one swaps at 0 and sets swapped, so the round does not end; step
                // two skips the comparison (swapped was reset), ends the round, drops right_index
                // to 1 and fires Completed.
                if (current_index >= right_index - 1 && !swapped) {
                    OnRoundEnded(new RoundEndEventArgs(right_index));
                    right_index--;
                    if (!(right_index > 1))
                        OnCompleted(new CompleteEventArgs(0));
                    current_index = 0;
                    swapped = false;
                }
            }
            swapped = false;
        }
        /// <summary>
        /// Writes straight into the list passed to the constructor.
        /// </summary>
        public void Swap(int index1, int index2) {
            int tmp = elements[index1];
            elements[index1] = elements[index2];
            elements[index2] = tmp;
        }
        public event IndexChange IndexChanged;
        public event SwapNumbers NumbersSwapped;
        public event RoundEnd RoundEnded;
        public event Complete Completed;

        protected virtual void OnIndexChanged(IndexChangeEventArgs e) {
            IndexChanged(this, e);
        }
        protected virtual void OnNumbersSwapped(SwapNumbersEventArgs e) {
            NumbersSwapped(this, e);
        }
        protected virtual void OnRoundEnded(RoundEndEventArgs e) {
            RoundEnded(this, e);
        }
        protected virtual void OnCompleted(CompleteEventArgs e) {
            Completed(this, e);
        }
    }
}
