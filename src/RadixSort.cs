/*
 * Radix sorts over strings of '0' and '1' characters, one visible move per NextStep call. Each
 * move is reported through events, while properties expose indexes and current strings for the
 * display. RadixForward starts at the first character and splits each piece into a zero bucket and
 * a one bucket, like a partition. These buckets become the pieces of the next round.
 * RadixBackwards starts at the last character and passes the strings back and forth between two
 * lists of two buckets each, clearing the source after each pass. Neither class reorders the
 * elements list; the new order lives in the buckets and reaches the display through the events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendezesek
{
    /// <summary>
    /// Holds the state, events and display getters shared by both radix sorts.
    /// </summary>
    abstract class RadixSorter : SortDemonstration
    {
        /// <summary>
        /// round is the character position being sorted on. offset is where the current piece or
        /// bucket starts in the displayed list, and is added to local indexes.
        /// </summary>
        protected int round, offset;
        protected bool sorted;
        protected List<string> elements;
       
        /// <summary>
        /// Both constructors leave the fields to the subclass constructors, which set them
        /// directly.
        /// </summary>
        public RadixSorter() { }
        public RadixSorter(List<string> Elements) { }

        public abstract override void NextStep();

        public bool Sorted { get { return sorted; } }
        public List<string> Elements { get { return elements; } }
        public int Round { get { return round; } }
        /// <summary>
        /// These are the defaults for members a subclass does not override. RadixForward keeps
        /// Index, WhichList and BucketBorder; RadixBackwards keeps Up_index and Down_index.
        /// </summary>
        public virtual int Up_index { get { return 0; } }
        public virtual int Down_index { get { return 0; } }
        public virtual int Index { get { return 0; } }
        public virtual string Up { get { return ""; } }
        public virtual string Down { get { return ""; } }
        public virtual int WhichList { get { return 1; } }
        public virtual int BucketBorder { get { return elements.Count; } }

        public event LinesSwap LinesSwapped;
        public event RoundEnd RoundEnded;
        public event ClearBucket BucketCleared;
        public event AddElement ElementAdded;
        public event Complete Completed;

        /// <summary>
        /// Each On method invokes its event directly, with this sorter as sender.
        /// </summary>
        protected virtual void OnLinesSwapped(SwapEventArgs e)
        {
            LinesSwapped(this, e);
        }

        protected virtual void OnRoundEnded(RoundEndEventArgs e)
        {
            RoundEnded(this, e);
        }

        protected virtual void OnBucketCleared(ClearEventArgs e)
        {
            BucketCleared(this, e);
        }
        protected virtual void OnElementAdded(AddEventArgs e)
        {
            ElementAdded(this, e);
        }

        protected virtual void OnCompleted(CompleteEventArgs e)
        {
            Completed(this, e);
        }
    }

    /// <summary>
    /// Up and Down are absolute positions of the two strings to exchange; RadixForward always sends
    /// WhichList 1.
    /// </summary>
    public class SwapEventArgs : EventArgs
    {
        int up_index;       
        int down_index;
        int whichList;
                
        public SwapEventArgs(int WhichList, int up_ind, int down_ind)
        {
            up_index = up_ind;
            down_index = down_ind;
            whichList = WhichList;
        }

        public int Up { get { return up_index; } }
        public int Down { get { return down_index; } }
        public int WhichList { get { return whichList; } }
    }

    /// <summary>
    /// WhichList is the 0-based list whose buckets were just emptied.
    /// </summary>
    public class ClearEventArgs : EventArgs
    {
        int whichList;

        public ClearEventArgs(int WhichList)
        {
            whichList = WhichList;
        }

        public int WhichList { get { return whichList; } }
    }

    /// <summary>
    /// Index is the string's new position in the destination list, and AbsIndex its position in the
    /// source list.
    /// </summary>
    public class AddEventArgs : EventArgs
    {
        int whichList;
        int index;
        int absIndex;
        string element;

        public AddEventArgs(int WhichList, int Index, string Element, int AbsIndex)
        {
            whichList = WhichList;
            index = Index;
            element = Element;
            absIndex = AbsIndex;
        }

        public int WhichList { get { return whichList; } }
        public int Index { get { return index; } }
        public string Element { get { return element; } }
        public int AbsIndex { get { return absIndex; } }
    }

    /// <summary>
    /// WhichList is the 0-based list that holds the result.
    /// </summary>
    public class CompleteEventArgs : EventArgs
    {
        int whichList;

        public CompleteEventArgs(int WhichList)
        {
            whichList = WhichList;
        }

        public int WhichList { get { return whichList; } }
    }

    class RadixForward : RadixSorter
    {
        /// <summary>
        /// Buckets[0] is the piece being split. The rest of this round's pieces follow, then the
        /// zero/one bucket pairs made this round, in left-to-right order. It starts with the
        /// elements list itself, which is only read.
        /// </summary>
        List<List<string>> Buckets;
        int up_index, down_index;
        /// <summary>
        /// Holds how many lists Buckets will contain once every piece of the round is split, two
        /// per non-empty piece. It starts at 2 for the single whole-list piece.
        /// </summary>
        int countToReach;

        public RadixForward(List<string> list)
        {
            elements = list;
            Buckets = new List<List<string>>();
            Buckets.Add(elements);

            up_index = 0;
            down_index = Buckets[0].Count - 1;
            round = 0; offset = 0;
            sorted = false;
            countToReach = 2; 
        }

        public override int Up_index
        {
            get
            {
                // offset is where the current piece starts within the whole list, so the properties
                // give absolute positions for the display.
                return up_index + offset;
            }
        }

        public override int Down_index
        {
            get
            {
                return down_index + offset;
            }
        }

        public override string Up
        {
            get
            {
                if (Buckets[0].Count > 0 && up_index < Buckets[0].Count) return Buckets[0][up_index];
                else return "";
            }
        }

        public override string Down
        {
            get
            {
                if (Buckets[0].Count > 0) return Buckets[0][down_index];
                else return "";
            }
        }

        // It contains the sort's algorithm as a whole method
        public override void NextStep()
        {
            // Rounds run over the first string's length, so there must be at least one string and
            // every string must be at least that long.
            if (round < elements[0].Length)         // Until we sorted by every digits
            {
                // This holds at the first step of every piece, so each piece gets its own new zero
                // and one buckets at the end of Buckets.
                if (up_index == 0 && down_index == Buckets[0].Count - 1)        // When the round starts to calculate
                {
                    Buckets.Add(new List<string>());
                    Buckets.Add(new List<string>());
                }

                if (up_index < down_index)          // When there's pieces to calculate
                {
                    if (Buckets[0][down_index][round] == '0' && Buckets[0][up_index][round] == '1') // bucket list
                    {
                        Buckets[Buckets.Count - 2].Add(Buckets[0][down_index]);             // 0 -> add to 0 list, 1 -> 1 list
                        // Ones are met moving left from the right end, so inserting at the front
                        // keeps each bucket in the order the strings show after the reported
                        // swaps. For example, [1,1,0,0] gives zeros [e3,e2] and ones [e1,e0],
                        // shown as e3 e2 e1 e0.
                        Buckets[Buckets.Count - 1].Insert(0, Buckets[0][up_index]);

                        OnLinesSwapped(new SwapEventArgs(1, up_index + offset, down_index + offset));

                        up_index++; down_index--;
                    }
                    else                            // Else move the indexes that are already in place
                    {
                        // Both tests can succeed in one step; at least one index moves, since
                        // neither test holds only in the swap case.
                        if (Buckets[0][up_index][round] == '0')      // If the number is '0', the index moves right
                        {
                            Buckets[Buckets.Count - 2].Add(Buckets[0][up_index]);
                            up_index++;
                        }
                        if (Buckets[0][down_index][round] == '1')     // If the number is '1', the index moves left 
                        {
                            Buckets[Buckets.Count - 1].Insert(0, Buckets[0][down_index]);
                            down_index--;
                        }
                    }
                }
                else if (up_index == down_index)        // When there's still the last element of the pieces to swap, and moves it correctly in a second.
                {
                    if (Buckets[0][up_index][round] == '0') Buckets[Buckets.Count - 2].Add(Buckets[0][up_index]);
                    else Buckets[Buckets.Count - 1].Insert(0, Buckets[0][up_index]);
                    up_index++;
                }               
                else if (up_index > down_index)         // When there's no ellements to swap in the piece, skips to the next.
                {
                    // Adds the finished piece's length, so local index 0 of the next piece maps to
                    // its absolute start.
                    offset += Buckets[0].Count;
                    Buckets.RemoveAt(0);
                    // An empty piece yields no buckets, so each one skipped lowers the target by
                    // 2. The first test stops once only this round's new buckets remain.
                    while(countToReach != Buckets.Count && Buckets[0].Count == 0)
                    {
                        Buckets.RemoveAt(0);
                        countToReach -= 2;
                    }

                    if (countToReach == Buckets.Count)  // If the piece is the last of the round
                    {
                        round++;
                        offset = 0;
                        // Each remaining bucket becomes a piece that will yield two buckets, so 4
                        // buckets give a target of 8.
                        countToReach = Buckets.Count * 2;
                        // RoundEnded is raised only between rounds, never after the last one.
                        if (round < elements[0].Length)
                            OnRoundEnded(new RoundEndEventArgs(round));
                        
                        // The Count > 1 guard keeps one list for the index reset below.
                        while (Buckets.Count > 1 && Buckets[0].Count == 0)      // Skips past already sorted elements
                        {
                            Buckets.RemoveAt(0);
                            countToReach -= 2;
                        }
                    }
                    up_index = 0; down_index = Buckets[0].Count - 1;    // Sets the next piece's indexes to start value
                }
            }
            else if (!sorted)       // If everything found in it's right place
            {                
                sorted = true;
            }
        }
    }

    class RadixBackwards : RadixSorter
    {
        /// <summary>
        /// Indexed [list][bucket]: bucket 0 holds zeros and bucket 1 holds ones. whichList is the
        /// source of the current pass, and 1 - whichList is the destination.
        /// </summary>
        List<List<List<string>>> Buckets;
        int whichList, whichBucket;
        /// <summary>
        /// Counts up through bucket 0, then down from the end of bucket 1.
        /// </summary>
        int index;

        public RadixBackwards(List<string> list)
        {
            elements = list;
            Buckets = new List<List<List<string>>>();
            Buckets.Add(new List<List<string>>());
            Buckets.Add(new List<List<string>>());
            Buckets[0].Add(new List<string>());
            Buckets[0].Add(new List<string>());
            // Copies the strings, so elements itself stays unchanged.
            for (int i = 0; i < elements.Count; i++)
                Buckets[0][0].Add(elements[i]);          
            Buckets[1].Add(new List<string>());
            Buckets[1].Add(new List<string>());

            // Starts at the last character; there must be at least one string, and the others must
            // be at least as long as the first.
            round = list[0].Length - 1;
            index = 0; offset = 0;
            sorted = false;
            whichList = 0; whichBucket = 0;
        }

        public override string Up
        {
            get
            {
                if (Buckets[whichList][whichBucket].Count > 0 && index < Buckets[whichList][whichBucket].Count && index >= 0)
                    return Buckets[whichList][whichBucket][index];
                else return "";
            }
        }

        public override string Down
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Returns a 1-based value for the display, unlike the 0-based values in the event args.
        /// </summary>
        public override int WhichList
        {
            get
            {
                return whichList + 1;
            }
        }

        public override int Index
        {
            get
            {
                return index;
            }
        }

        /// <summary>
        /// Returns the size of the destination's zero bucket, which is where its zero region
        /// currently ends.
        /// </summary>
        public override int BucketBorder
        {
            get
            {
                int otherList = (1 - whichList);
                if (Buckets[otherList].Count > 0) return Buckets[otherList][0].Count;
                else return elements.Count;
            }
        }

        // It contains the sort's algorithm as a whole method
        public override void NextStep()
        {
            int otherList = (1 - whichList);

            if (round >= 0)                     // Until not every round played
            {
                // Reading bucket 1 from its end returns the ones in the order they were met in the
                // previous pass. This way each pass keeps the earlier order within the zeros and
                // within the ones.
                if ((whichBucket == 0 && index < Buckets[whichList][whichBucket].Count) ||  // When there's element to swap from left to right or right to left
                    (whichBucket == 1 && index >= 0))   
                {
                    if (Buckets[whichList][whichBucket][index][round] == '0')    // Swapping elements to the opposite list, adding to the left of the 1s piece
                    {
                        Buckets[otherList][0].Add(Buckets[whichList][whichBucket][index]);
                        OnElementAdded(new AddEventArgs(otherList, Buckets[otherList][0].Count - 1, Buckets[whichList][whichBucket][index], offset + index));
                    }
                    else
                    {
                        Buckets[otherList][1].Insert(0, Buckets[whichList][whichBucket][index]);
                        // Ones fill the destination from the end leftward: with 6 strings, the
                        // third one placed gets index 3.
                        OnElementAdded(new AddEventArgs(otherList, elements.Count - Buckets[otherList][1].Count, Buckets[whichList][whichBucket][index], offset + index));
                    }

                    if (whichBucket == 0) index++;
                    else if (whichBucket == 1) index--;
                                        
                }
                else
                {           
                    // Switching buckets takes a step of its own with no move. offset becomes the
                    // size of bucket 0, so offset + index is the position in the source list.
                    if (whichBucket == 0)                   // Changes the bucket/piece for swapping
                    {
                        whichBucket = 1;                        
                        index = Buckets[whichList][whichBucket].Count - 1;
                        offset += Buckets[whichList][0].Count; 
                    }
                    else
                    {
                        // The emptied source becomes the destination of the next pass.
                        for (int i = 0; i < Buckets[whichList].Count; i++) Buckets[whichList][i].Clear();   // Clears buckets in the current list
                        OnBucketCleared(new ClearEventArgs(whichList));

                        whichList = otherList; whichBucket = 0; offset = index = 0;                    // Changes lists and it elements back to start value
                        round--;                                                                    // Next round will sort by another digit
                        // RoundEnded is raised only if another pass follows.
                        if (round >= 0)
                            OnRoundEnded(new RoundEndEventArgs(round));
                    }
                }
            }


            // This runs after the pass logic, so the call that finishes the last pass also raises
            // Completed, and every later call raises it again.
            if (round < 0)                                      // When enough bits been sorted
            {
                if (!sorted) sorted = true;
                OnCompleted(new CompleteEventArgs(whichList));
            }

        }
    }

    /// <summary>
    /// Holds three values in public fields, with no behavior.
    /// </summary>
    public class Triple<T, U, V>
    {
        public T First;
        public U Second;
        public V Third;

        public Triple() { }

        public Triple(T first, U second, V third)
        {
            First = first;
            Second = second;
            Third = third;
        }
    }

    /// <summary>
    /// Holds two values in public fields, with no behavior.
    /// </summary>
    public class Pair<T, U>
    {
        public T First;
        public U Second;

        public Pair() { }

        public Pair(T first, U second)
        {
            First = first;
            Second = second;
        }
    }
}
