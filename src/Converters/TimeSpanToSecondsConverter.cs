/*
 * Converts a TimeSpan to its total seconds as a double and back, returning 0.0 or TimeSpan.Zero
 * for input of another type instead of throwing.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.Converters
{
    public class TimeSpanToSecondsConverter : IValueConverter
    {
        /// <summary>
        /// Fractions are kept, e.g. 1 minute 30.5 seconds gives 90.5.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is TimeSpan ts ? ts.TotalSeconds : 0.0;

        /// <summary>
        /// Only a boxed double matches, so an int or a string from the target becomes
        /// TimeSpan.Zero.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is double seconds ? TimeSpan.FromSeconds(seconds) : TimeSpan.Zero;
    }
}
