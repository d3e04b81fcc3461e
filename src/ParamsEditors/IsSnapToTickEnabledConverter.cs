/*
 * Decides whether snapping to ticks is enabled from the bound value's type. Float, double and
 * decimal values give false, and every other value, including null, gives true.
 */
using System;
using System.Windows.Data;

namespace CytaRo.ParamsEditors
{
    public class IsSnapToTickEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is float || value is double || value is decimal)
                return false;
            else
                return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
