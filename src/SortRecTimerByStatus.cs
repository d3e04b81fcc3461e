/*
 * Orders recording timer jobs by a fixed status ranking rather than by enum value. Active jobs
 * come first, then waiting, paused, overdue, finished and failed. The result is -1, 0 or 1 before
 * ApplySortDirrectionOnCompareResult handles it.
 */
using TormeraComponents;
using System.Collections.Generic;
using RecordingTimerJob = TormeraComponents.AutoRipContext.RecordingTimerJob;
using eRecordingTimerStatus = TormeraComponents.AutoRipContext.eRecordingTimerStatus;

namespace CytaRo
{
    class SortRecTimerByStatus : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            RecordingTimerJob jobA = (RecordingTimerJob)obj1;
            RecordingTimerJob jobB = (RecordingTimerJob)obj2;

            // The list position is the sort rank. The list is rebuilt on every comparison.
            List<eRecordingTimerStatus> statusOrder = new List<eRecordingTimerStatus>()
            {
                eRecordingTimerStatus.eActive,
                eRecordingTimerStatus.eWaiting,
                eRecordingTimerStatus.ePaused,
                eRecordingTimerStatus.eOverdue,
                eRecordingTimerStatus.eFinished,
                eRecordingTimerStatus.eFailed,
            };

            // A status that is not in the list gets index -1, so it ranks before eActive and ties
            // with any other status that is not listed.
            int indexA = statusOrder.IndexOf(jobA.RecordingStatus);
            int indexB = statusOrder.IndexOf(jobB.RecordingStatus);

            int returnVal = 0;
            if (indexA != indexB)
            {
                if (indexA > indexB)
                    returnVal = 1;
                else
                    returnVal = -1;
            }

            return ApplySortDirrectionOnCompareResult(returnVal);
        }
    }
}
