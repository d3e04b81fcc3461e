/*
 * Looks up RecordingSpeed entries in a caller-supplied list by exact speed value or by position,
 * falling back to the entry flagged IsDefault when nothing matches.
 */
using System.Collections.Generic;
using Capture;

namespace CytaRo.Common;

public static class RecordingSpeedHelper
{
    public static RecordingSpeed GetRecordingSpeedByValue(double accurateSpeed, List<RecordingSpeed> recordingSpeeds)
    {
        for (int i = 0; i < recordingSpeeds.Count; i++)
        {
            // Exact double equality: a request for 1.0 matches only an entry whose AccurateSpeed
            // is exactly 1.0.
            if (recordingSpeeds[i].AccurateSpeed == accurateSpeed)
            {
                return recordingSpeeds[i];
            }
        }

        return GetDefaultRecordingSpeed(recordingSpeeds);
    }

    public static RecordingSpeed GetDefaultRecordingSpeed(List<RecordingSpeed> recordingSpeeds)
    {
        return recordingSpeeds.Find(s => s.IsDefault);
    }

    public static RecordingSpeed GetRecordingSpeedByIndex(int index, List<RecordingSpeed> recordingSpeeds)
    {
        // A negative index, such as the -1 that GetRecordingSpeedIndexInList returns for no match,
        // selects the default entry; an index at or past Count throws.
        if (index >= 0)
        {
            return recordingSpeeds[index];
        }

        return recordingSpeeds.Find(s => s.IsDefault);
    }

    public static int GetRecordingSpeedIndexInList(double accurateSpeed, List<RecordingSpeed> recordingSpeeds)
    {
        for (int i = 0; i < recordingSpeeds.Count; i++)
        {
            if (recordingSpeeds[i].AccurateSpeed == accurateSpeed)
            {
                return i;
            }
        }

        return -1;
    }
}
