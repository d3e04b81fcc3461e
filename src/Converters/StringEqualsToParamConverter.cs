/*
 * Converts to true when value and parameter have the same string form, with null reading as empty,
 * and turns true back into the parameter; false writes nothing back.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.Converters
{
    public class StringEqualsToParamConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return $"{value}" == $"{parameter}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool && (bool)value == true)
            {
                return parameter;
            }
            return Binding.DoNothing;
        }
    }
}
