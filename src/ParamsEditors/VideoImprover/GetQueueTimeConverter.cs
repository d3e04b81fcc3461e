/*
 * Formats a queue wait time given in seconds as rounded duration text, using the playlist duration
 * formatter.
 */
using System;
using CytaRo.Converters;
using CytaRo.MediaManager.Converters;

namespace CytaRo.ParamsEditors.VideoImprover
{
    public class GetQueueTimeConverter : OneWayConverter<double>
    {
        protected override object Convert(double queueTime, object parameter)
        {
            var result = GetPlaylistDurationConverter.ToStringRounded(TimeSpan.FromSeconds(queueTime));
            // When the formatter returns an empty string, "0s" is shown instead of a blank label.
            if (result == "")
            {
                result = "0s";
            }
            return result;
        }
    }
}
