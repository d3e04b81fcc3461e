/*
 * Gives the same mapping as GetDeviceBrushConverter but returns the brush's Color. A new brush
 * converter is built on each call, and the result is null when the brush is not a SolidColorBrush.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.MediaManager.Converters
{
    public class GetDeviceColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (new GetDeviceBrushConverter().Convert(value, targetType, parameter, culture) as SolidColorBrush)?.Color;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
