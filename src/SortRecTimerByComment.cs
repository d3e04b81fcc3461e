/*
 * Compares recording timer jobs by their comment text, culture-sensitively through string.Compare,
 * where null sorts before any string. The raw result then goes through
 * ApplySortDirrectionOnCompareResult.
 */
using TormeraComponents;
using System.Windows;
using RecordingTimerJob = TormeraComponents.AutoRipContext.RecordingTimerJob;

namespace CytaRo
{
    class SortRecTimerByComment : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            // Both objects must be RecordingTimerJob instances, or the cast throws.
            RecordingTimerJob file1 = (RecordingTimerJob)obj1;
            RecordingTimerJob file2 = (RecordingTimerJob)obj2;

            int returnVal = string.Compare(file1.Comment, file2.Comment);

            return ApplySortDirrectionOnCompareResult(returnVal);
        }
    }
}
