/*
 * Compares recording timer jobs by duration in seconds. The result is only ever -1, 0 or 1 before
 * ApplySortDirrectionOnCompareResult handles it.
 */
using TormeraComponents;
using System.Windows;
using RecordingTimerJob = TormeraComponents.AutoRipContext.RecordingTimerJob;

namespace CytaRo
{
    class SortRecTimerByDuration : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            RecordingTimerJob file1 = (RecordingTimerJob)obj1;
            RecordingTimerJob file2 = (RecordingTimerJob)obj2;

            double duration1 = file1.Duration.TotalSeconds;
            double duration2 = file2.Duration.TotalSeconds;
            int returnVal = 0;
            // Example: 90 seconds against 60 seconds gives 1, and equal durations give 0.
            if (duration1 != duration2)
            {
                if (duration1 > duration2)
                    returnVal = 1;
                else
                    returnVal = -1;
            }
            
            return ApplySortDirrectionOnCompareResult(returnVal);
        }
    }
}
