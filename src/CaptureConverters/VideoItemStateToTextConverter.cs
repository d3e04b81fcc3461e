/*
 * Turns a video item state into localized text by looking up a string resource named after the
 * state. Each of the six listed states has its own key. A value that is not a state, or an
 * unlisted enum value, gives an empty string.
 */
using Capture;
using BelsaTra.Utils;
using System;
using System.Windows.Data;

namespace CytaRo.CaptureConverters
{
    public class VideoItemStateToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is VideoItemState))
                return string.Empty;

            string strOutput = string.Empty;

            // Keys follow the pattern CaptureVideoItemState_ plus the state name, so a new state
            // needs both a case here and a matching resource. Lookups run on every conversion and
            // are not cached in fields as they are in the brush converters.
            switch((VideoItemState)value)
            { 
            case VideoItemState.NotAvailable:
                strOutput = GUIUtils.GetStringResource("CaptureVideoItemState_NotAvailable");
                break;
            case VideoItemState.Recorded:
                strOutput = GUIUtils.GetStringResource("CaptureVideoItemState_Recorded");
                break;
            case VideoItemState.Available:
                strOutput = GUIUtils.GetStringResource("CaptureVideoItemState_Available");
                break;
            case VideoItemState.Filtered:
                strOutput = GUIUtils.GetStringResource("CaptureVideoItemState_Filtered");
                break;
            case VideoItemState.Recording:
                strOutput = GUIUtils.GetStringResource("CaptureVideoItemState_Recording");
                break;
            case VideoItemState.Error:
                strOutput = GUIUtils.GetStringResource("CaptureVideoItemState_Error");
                break;
            }

            return strOutput;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("VideoItemStateToTextConverter ConvertBack not supported!");
        }
    }
}
