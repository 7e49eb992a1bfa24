/*
 * Holds the shared state and the insertion routine for date bucket sorts that run one round per
 * step. Subclasses drive the rounds through NextStep, and each round moves dates from one bucket
 * list to another through InsertDate, which compares year, month or day according to whichBucket.
 * After each round the subclass raises BucketSortRoundEnded with the filled list, and at the end
 * it raises Completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendezesek
{
    abstract class BucketSorter : SortDemonstration
    {
        #region Properties
        protected List<DateTime> elements;

        /// <summary>
        /// Each inner list is one bucket, and no bucket is ever empty because InsertDate creates
        /// each one with a date, so its first element carries the bucket's key.
        /// </summary>
        protected List<List<DateTime>> yearBuckets, monthBuckets, dayBuckets;

        /// <summary>
        /// Melyik bucket tipusat tartalmazza
        /// 0=year 1=month 2=day
        /// </summary>
        protected int whichBucket;
        #endregion

        #region Event_Handlers
        public event BucketSortRoundEnd BucketSortRoundEnded;
        public event Complete Completed;
        #endregion

        #region Methods
        /// <summary>
        /// Megado tipusu bucketba beteszi az uj elemet, lista vegen
        /// </summary>
        /// <param name="date">uj elem</param>
        /// <param name="list">lista, amibe be kell szurni</param>
        /// <param name="startIndex">indexel kezdodik a lista bejarasa</param>
        protected void InsertDate(DateTime date, ref List<List<DateTime>> list, int startIndex)
        {
            bool InHasBeenFound = false;
            // The first pass appends the date to the first bucket whose key equals the date's
            // current field, which keeps arrival order inside that bucket.
            for (int i = startIndex; i < list.Count; i++)
            {
                switch  (whichBucket)
                {
                    case 0:
                        if (date.Year == list[i][0].Year)
                            InHasBeenFound = true;
                        break;
                    case 1:
                        if (date.Month == list[i][0].Month)
                            InHasBeenFound = true;
                        break;
                    case 2:
                        if (date.Day == list[i][0].Day)
                            InHasBeenFound = true;
                        break;
                }
                if (InHasBeenFound)
                {
                    list[i].Add(date);
                    return;
                }
            }
            // No key matched, so a new bucket goes before the first larger key to keep the buckets
            // ascending: with day keys 3 and 9, a date on day 5 gives 3, 5, 9.
            for (int i = startIndex; i < list.Count; i++)
            {
                switch (whichBucket)
                {
                    case 0:
                        if (date.Year <= list[i][0].Year)
                            InHasBeenFound = true;
                        break;
                    case 1:
                        if (date.Month <= list[i][0].Month)
                            InHasBeenFound = true;
                        break;
                    case 2:
                        if (date.Day <= list[i][0].Day)
                            InHasBeenFound = true;
                        break;
                }
                if (InHasBeenFound)
                {
                    list.Insert(i,new List<DateTime>());
                    list[i].Add(date);
                    return;
                }
            }
            // The date's field is larger than every key from startIndex on, or that range is
            // empty, so the new bucket goes at the end.
            list.Add(new List<DateTime>());
            list[list.Count-1].Add(date);
        }
        #endregion

        #region Abstract_Methods
        protected abstract void BucketSort(List<List<DateTime>> from,ref List<List<DateTime>> to);
        #endregion // Abstract_Methods

        public abstract override void NextStep();

        #region Event_Invokes
        protected virtual void OnBucketSortRoundEnded(BucketSortRoundEndEventArgs e)
        {
            // The event is raised only when a handler is attached.
            if (BucketSortRoundEnded != null)
                BucketSortRoundEnded(this, e);
        }
        protected virtual void OnCompleted(CompleteEventArgs e)
        {
            if (Completed != null)
                Completed(this, e);
        }
        #endregion
    }
}
