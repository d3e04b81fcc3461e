/*
 * Compares recording timer jobs by server name, culture-sensitively through string.Compare, where
 * null sorts first. The raw result then goes through ApplySortDirrectionOnCompareResult.
 */
using TormeraComponents;
using System.Windows;
using RecordingTimerJob = TormeraComponents.AutoRipContext.RecordingTimerJob;

namespace CytaRo
{
    class SortRecTimerByStationName : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            RecordingTimerJob file1 = (RecordingTimerJob)obj1;
            RecordingTimerJob file2 = (RecordingTimerJob)obj2;

            int returnVal = string.Compare(file1.ServerName, file2.ServerName);

            return ApplySortDirrectionOnCompareResult(returnVal);
        }
    }
}
