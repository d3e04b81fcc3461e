/*
 * Converts a bound value to the target's type, and back to the type the source value had at the
 * most recent Convert call.
 */
using System;
using System.Windows.Data;

namespace CytaRo.ParamsEditors
{
    public class IntToDoubleConverter : IValueConverter
    {
        /// <summary>
        /// Overwritten by each Convert call and shared by every binding that uses this instance.
        /// </summary>
        private Type cachedType;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            cachedType = value.GetType();
            return System.Convert.ChangeType(value, targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Convert.ChangeType(value, cachedType);
        }
    }
}
