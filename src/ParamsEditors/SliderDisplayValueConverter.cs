/*
 * Formats float, double and decimal values with the format string passed as the converter
 * parameter. Other values, integers included, pass through unchanged.
 */
using System;
using System.Windows.Data;

namespace CytaRo.ParamsEditors
{
    public class SliderDisplayValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null parameter gives each type's default formatting; a non-string parameter makes
            // this cast throw.
            string format = (string)parameter;
            switch (value)
            {
                case float f: return f.ToString(format);
                case double d: return d.ToString(format);
                case decimal d: return d.ToString(format);
                default: return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
