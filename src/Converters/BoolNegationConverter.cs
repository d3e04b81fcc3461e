using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.Converters
{
    /// <summary>
    /// Negates a bool in both directions; a value that is no bool passes unchanged.
    /// </summary>
    public class BoolNegationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool b ? !b : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is bool b ? !b : value;
    }
}
