/*
 * Formats a detected recording speed into the localized recommended-speed text, with the bound
 * value inserted as the format's first argument. A null or unset value gives an empty string, so
 * the text stays blank until a speed is known. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.Plugins.SpecificConverters
{
    public class RecordingSpeedDetectingToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                return string.Format(GUIUtils.GetStringResource("MultiPlugin_SpeedSelectionDialog_RecommendedSpeed_Text"), value);
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException($"{nameof(RecordingSpeedDetectingToTextConverter)} ConvertBack not supported!");
        }
    }
}
