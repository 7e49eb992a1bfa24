/*
 * Sorts dates by the least significant field first. The first call groups every element by day,
 * the second regroups the day buckets by month, and the third regroups the month buckets by year.
 * Each round reads its source buckets in ascending order, so the earlier ordering survives inside
 * each new bucket.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendezesek
{
    class BucketBackwards : BucketSorter
    {
        public BucketBackwards(List<DateTime> Elements)
        {
            elements = Elements;

            yearBuckets = new List<List<DateTime>>();
            monthBuckets = new List<List<DateTime>>();
            dayBuckets = new List<List<DateTime>>();

            // Starting at 2 makes the first round compare days, because InsertDate reads this
            // field while BucketSort runs.
            whichBucket = 2;
        }
        protected override void BucketSort(List<List<DateTime>> from, ref List<List<DateTime>> to)
        {
            for (int i = 0; i < from.Count; i++)
            {
                for (int j = 0; j < from[i].Count; j++)
                    InsertDate(from[i][j], ref to, 0);
            }

            OnBucketSortRoundEnded(new BucketSortRoundEndEventArgs(to));
        }
         public override void NextStep()
        {
             switch (whichBucket)
             {
                 case 0:
                     BucketSort(monthBuckets, ref yearBuckets);
                     break;
                 case 1:
                     BucketSort(dayBuckets, ref monthBuckets);
                     break;
                 case 2:
                     List<List<DateTime>> TmpList = new List<List<DateTime>>();
                     TmpList.Add(elements);

                     BucketSort(TmpList, ref dayBuckets);
                     break;
             }
             // The fourth call brings this to -2 and raises Completed, and so does any later call.
             whichBucket--;
             if (whichBucket < -1)
             {
                 OnCompleted(new CompleteEventArgs(0));
             }
        }
    }
}
