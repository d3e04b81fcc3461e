/*
 * A WPF converter that maps a positive double to full opacity 1.0, and everything else, including
 * zero, negatives and non-double values, to 0.0. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.ItemDisplay
{


    public class WithGreaterThan0ToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double doubleVal && doubleVal > 0)
            {
                return 1.0;
            }
            else
            {
                return 0.0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
