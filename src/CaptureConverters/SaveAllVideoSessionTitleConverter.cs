/*
 * Builds a title string from a capture session info and a queued recording object. In queued mode
 * it shows the current track and the track count through QueuedMode_Format, falling back to
 * DefaultValue_SaveAll. Otherwise it hands the session's site name to a
 * StringFormatWithDefaultValueConverter. Returns an empty string unless both objects are present
 * with the right types.
 */
using System;
using System.Text;
using System.Windows.Data;
using Capture;
using CytaRo.Converters;

namespace CytaRo.CaptureConverters
{
    public class SaveAllVideoSessionTitleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Format for the non-queued title, applied to the site name by the helper converter.
        /// </summary>
        public string FormatValue_SaveAll
        { get; set; }

        public string DefaultValue_SaveAll
        { get; set; }

        /// <summary>
        /// Composite format where {0} is the current track number and {1} the track count; "Track
        /// {0} of {1}" gives "Track 3 of 7".
        /// </summary>
        public string QueuedMode_Format
        { get; set; }

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strValue= string.Empty;

            // At least two values are needed; any extra ones are ignored.
            if (values != null && values.Length > 1)
            {
                CaptureSessionInfo csi = values[0] as CaptureSessionInfo;
                ICaptureVideoQueuedRecording qr = values[1] as ICaptureVideoQueuedRecording;

                if (csi != null && qr != null)
                {
                    if (csi.IsQueuedRecording)
                    {
                        // A null or empty queued format skips string.Format and shows the default
                        // text instead.
                        if (string.IsNullOrEmpty(QueuedMode_Format))
                            strValue = DefaultValue_SaveAll;
                        else
                            strValue = string.Format(QueuedMode_Format, qr.CurrentTrackNumber, qr.TrackCount);
                    }
                    else
                    { 
                        // A new helper is built on each call, so changes to the two properties
                        // apply from the next conversion on.
                        StringFormatWithDefaultValueConverter converter = new StringFormatWithDefaultValueConverter();
                        converter.FormatValue = FormatValue_SaveAll;
                        converter.DefaultValue = DefaultValue_SaveAll;
                        strValue = (string)converter.Convert(csi.SiteName, null, null, null);
                    }
                }
            }

            return strValue;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("SaveAllVideoSessionTitleConverter ConvertBack not supported!");
        }
    }
}
