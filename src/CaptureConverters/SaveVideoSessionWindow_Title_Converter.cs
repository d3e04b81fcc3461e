/*
 * Chooses a save-window title from three bound values: a pick-view flag, a capture session info
 * and a queued recording object. The pick view shows TitleFor_PickView directly. Otherwise the
 * title follows the rules of SaveAllVideoSessionTitleConverter: track numbers in queued mode, and
 * a site-name format through StringFormatWithDefaultValueConverter in all other cases.
 */
using System;
using System.Text;
using System.Windows.Data;
using Capture;
using CytaRo.Converters;

namespace CytaRo.CaptureConverters
{
    public class SaveVideoSessionWindow_Title_Converter : IMultiValueConverter
    {
        public string FormatValue_SaveAll
        { get; set; }

        public string DefaultValue_SaveAll
        { get; set; }

        public string TitleFor_PickView
        { get; set; }

        /// <summary>
        /// {0} is the current track number and {1} the track count.
        /// </summary>
        public string QueuedMode_Format
        { get; set; }

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strValue= string.Empty;

            // Three values are required even in pick view, where the other two are never read.
            if (values != null && values.Length > 2)
            {
                // A null or non-bool flag counts as false, so the title falls back to the
                // session-based rules.
                bool isInPickView = values[0] is bool? (bool)values[0]:false;

                if (isInPickView)
                {
                    strValue = TitleFor_PickView;
                }
                else
                {
                    CaptureSessionInfo csi = values[1] as CaptureSessionInfo;
                    ICaptureVideoQueuedRecording qr = values[2] as ICaptureVideoQueuedRecording;

                    // If either session object is missing or mistyped, the title stays empty.
                    if (csi != null && qr != null)
                    { 
                        if (csi.IsQueuedRecording)
                        {
                            // A null or empty queued format shows DefaultValue_SaveAll instead of
                            // calling string.Format.
                            if (string.IsNullOrEmpty(QueuedMode_Format))
                                strValue = DefaultValue_SaveAll;
                            else
                                strValue = string.Format(QueuedMode_Format, qr.CurrentTrackNumber, qr.TrackCount);
                        }
                        else
                        { 
                            // A new helper is built on each call, so changes to the format and
                            // default properties apply from the next conversion on.
                            StringFormatWithDefaultValueConverter converter = new StringFormatWithDefaultValueConverter();
                            converter.FormatValue = FormatValue_SaveAll;
                            converter.DefaultValue = DefaultValue_SaveAll;
                            strValue = (string)converter.Convert(csi.SiteName, null, null, null);
                        }
                    }
                }
            }

            return strValue;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("SaveVideoSessionWindow_Title_Converter ConvertBack not supported!");
        }
    }
}
