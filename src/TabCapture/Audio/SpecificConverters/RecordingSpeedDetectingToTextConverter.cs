/*
 * Produces the recording-speed status text from two bound values. While the first flag is false,
 * it fills the recommended-speed resource format with the second value. Otherwise it shows the
 * searching text.
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class RecordingSpeedDetectingToTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the first two entries are checked. The casts require a boxed bool and a boxed
            // double, and a null array or an unset value yields an empty string.
            if (values != null && values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
                if (!(bool)values[0])
                    return string.Format(GUIUtils.GetStringResource("CaptureAudio_RecordingSpeedSelectionDialog_RecommendedSpeed_Text"), (double)values[1]);
                else
                    return GUIUtils.GetStringResource("CaptureAudio_RecordingSpeedSelectionDialog_SearchingRecommendedSpeed_Text");
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("RecordingSpeedDetectingToTextConverter ConvertBack not supported!");
        }
    }
}
