/*
 * A one-way binding converter that turns a double of seconds into a TimeSpan, for example 90.5
 * into 00:01:30.5. ConvertBack always throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.AudioCutter
{
    public class DoubleToTimeSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double: another type throws InvalidCastException, and null
            // throws NullReferenceException.
            return TimeSpan.FromSeconds((double)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
