/*
 * Declares event handler signatures, each pairing a sender object with its own event-args type;
 * the tournament sorter raises its swap, round-end, completion and index-change events through
 * SwapNumbers, RoundEnd, Complete and IndexChange.
 */
namespace Rendezesek
{
    #region Event Delegates
    public delegate void SwapNumbers(object sender, SwapNumbersEventArgs e);
    public delegate void RoundEnd(object sender, RoundEndEventArgs e);
    public delegate void Complete(object sender, CompleteEventArgs e);
    public delegate void Notify(object sender, NotifyEventArgs e);
    public delegate void LinesSwap(object sender, SwapEventArgs e);
    public delegate void AddElement(object sender, AddEventArgs e);
    public delegate void ClearBucket(object sender, ClearEventArgs e);
    public delegate void CompareNums(object sender, CompareNumsEventArgs e);
    public delegate void NewPivot(object sender, NewPivotEventArgs e);
    public delegate void QuickSortShort(object sender, QuickSortShortEventArgs e);
    public delegate void BucketSortRoundEnd(object sender, BucketSortRoundEndEventArgs e);
    /// <summary>
    /// The tournament sorter builds these arguments from the index it is leaving and the child
    /// index it moves to while stepping down from the root.
    /// </summary>
    public delegate void IndexChange(object sender, IndexChangeEventArgs e);
    #endregion
}
