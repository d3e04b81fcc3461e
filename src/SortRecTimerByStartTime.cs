/*
 * Orders recording timer jobs by start time of day only and then applies the sort direction.
 */
using TormeraComponents.AutoRipContext;
using System;

namespace CytaRo
{
    class SortRecTimerByStartTime : CustomSort
    {
        public override int Compare(Object obj1, Object obj2)
        {
            RecordingTimerJob aa = (RecordingTimerJob)obj1;
            RecordingTimerJob bb = (RecordingTimerJob)obj2;

            // For example, 09:05 becomes "0905" and 14:30 becomes "1430"; zero padding keeps
            // string order equal to time order, and date and seconds are ignored.
            string dateA = aa.StartDateTime.Hour.ToString("00") + aa.StartDateTime.Minute.ToString("00");
            string dateB = bb.StartDateTime.Hour.ToString("00") + bb.StartDateTime.Minute.ToString("00");

            int rc = string.Compare(dateA, dateB);

            return ApplySortDirrectionOnCompareResult(rc);
        }
    }
}
