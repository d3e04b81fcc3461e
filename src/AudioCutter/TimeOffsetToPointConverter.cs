/*
 * Converts a time in seconds to a Point with that X and Y = 0, for example 12.5 to (12.5, 0). The
 * way back keeps only X, so any Y set on the point is lost.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.AudioCutter
{
    public class TimeOffsetToPointConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double time = (double)value;
            return new Point(time, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Point point = (Point)value;
            return point.X;
        }
    }
}
