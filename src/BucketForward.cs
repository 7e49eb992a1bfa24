/*
 * Sorts dates by the most significant field first. The first call groups the elements into year
 * buckets, the second splits each year bucket into month buckets, and the third splits those into
 * day buckets. Dates are never mixed across earlier buckets, so the year order set in the first
 * round holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendezesek
{
    class BucketForward : BucketSorter
    {
        public BucketForward(List<DateTime> Elements)
        {
            elements = Elements;

            yearBuckets = new List<List<DateTime>>();
            monthBuckets = new List<List<DateTime>>();
            dayBuckets = new List<List<DateTime>>();

            whichBucket = 0;
        }

        protected override void BucketSort(List<List<DateTime>> from, ref List<List<DateTime>> to)
        {            
            int StartBucketType = 0;
            for (int i = 0; i<from.Count;i++)
            {
                for (int j = 0; j< from[i].Count;j++)
                    InsertDate(from[i][j], ref to, StartBucketType);
                // Moving the start to the current count limits the next source bucket to newly
                // made buckets, so months of 2021 never join a 2020 month bucket.
                StartBucketType = to.Count;
            }

            OnBucketSortRoundEnded(new BucketSortRoundEndEventArgs(to));
        }
         public override void NextStep()
        {
             switch (whichBucket)
             {
                 case 0:
                     List<List<DateTime>> TmpList = new List<List<DateTime>>();
                     TmpList.Add(elements);

                     BucketSort(TmpList, ref yearBuckets);
                     break;
                 case 1:
                     BucketSort(yearBuckets, ref monthBuckets);
                     break;
                 case 2:
                     BucketSort(monthBuckets,ref dayBuckets);
                     break;
             }
             whichBucket++;
             // The fourth call leaves whichBucket at 4 and raises Completed.
             if (whichBucket > 3)
             {
                 OnCompleted(new CompleteEventArgs(0));
             }
        }
    }
}
