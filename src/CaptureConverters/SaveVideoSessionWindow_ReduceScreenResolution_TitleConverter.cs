/*
 * Builds a window title from a capture session info, a queued recording object and a player name
 * string. It chooses NormalMode_Format or QueuedMode_Format based on the session's queued flag.
 * Gives an empty string when there are fewer than three values or either object is missing.
 */
using System;
using System.Windows.Data;
using Capture;
using CytaRo.Converters;

namespace CytaRo.CaptureConverters
{
    public class SaveVideoSessionWindow_ReduceScreenResolution_TitleConverter : IMultiValueConverter
    {
        /// <summary>
        /// {0} receives the site name and {1} the player name; a null format makes string.Format
        /// throw.
        /// </summary>
        public string NormalMode_Format
        { get; set; }

        /// <summary>
        /// {0} receives the track count and {1} the player name; unlike the other title converters,
        /// there is no fallback for an empty format.
        /// </summary>
        public string QueuedMode_Format
        { get; set; }

        
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strValue= string.Empty;

            if (values != null && values.Length > 2)
            {
                CaptureSessionInfo csi = values[0] as CaptureSessionInfo;
                ICaptureVideoQueuedRecording qr = values[1] as ICaptureVideoQueuedRecording;
                // A third value that is not a string becomes null, and string.Format renders it as
                // empty text.
                string recordingPlayer = values[2] as string;

                if (csi != null && qr != null)
                { 
                    if (csi.IsQueuedRecording)
                    {
                        strValue = string.Format(QueuedMode_Format, qr.TrackCount, recordingPlayer);
                    }
                    else
                    { 
                        strValue = string.Format(NormalMode_Format, csi.SiteName, recordingPlayer);
                    }
                }
            }

            return strValue;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("SaveVideoSessionWindow_ReduceScreenResolution_TitleConverter ConvertBack not supported!");
        }
    }
}
