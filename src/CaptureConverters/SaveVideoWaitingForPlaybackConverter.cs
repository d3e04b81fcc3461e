/*
 * Produces the waiting-for-playback message from a capture session info and a queued recording
 * object. Queued sessions show the fixed QueuedMode_Value, or DefaultValue when it is empty. Other
 * sessions pass the site name through StringFormatWithDefaultValueConverter with FormatValue and
 * DefaultValue. Returns an empty string unless both objects are present.
 */
using System;
using System.Text;
using System.Windows.Data;
using Capture;
using CytaRo.Converters;

namespace CytaRo.CaptureConverters
{
    public class SaveVideoWaitingForPlaybackConverter : IMultiValueConverter
    {
        public string FormatValue
        { get; set; }

        public string DefaultValue
        { get; set; }

        /// <summary>
        /// Fixed text, not a format; no placeholders are filled in.
        /// </summary>
        public string QueuedMode_Value
        { get; set; }

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strValue= string.Empty;

            if (values != null && values.Length > 1)
            {
                CaptureSessionInfo csi = values[0] as CaptureSessionInfo;
                // The queued recording object is only checked for presence, and none of its
                // members are read here.
                ICaptureVideoQueuedRecording qr = values[1] as ICaptureVideoQueuedRecording;

                if (csi != null && qr != null)
                { 
                    if (csi.IsQueuedRecording)
                    {
                        if (string.IsNullOrEmpty(QueuedMode_Value))
                            strValue = DefaultValue;
                        else
                            strValue = QueuedMode_Value;
                    }
                    else
                    { 
                        // A new helper is built on each call, so property changes apply from the
                        // next conversion on.
                        StringFormatWithDefaultValueConverter converter = new StringFormatWithDefaultValueConverter();
                        converter.FormatValue = FormatValue;
                        converter.DefaultValue = DefaultValue;
                        strValue = (string)converter.Convert(csi.SiteName, null, null, null);
                    }
                }
            }

            return strValue;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("SaveVideoWaitingForPlaybackConverter ConvertBack not supported!");
        }
    }
}
