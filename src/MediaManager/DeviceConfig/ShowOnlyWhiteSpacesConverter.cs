/*
 * Produces a string of the same length in which each whitespace character becomes "●" and every
 * other character becomes a space; for example, "a b\t" gives " ● ●". Non-string input gives "".
 * ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class ShowOnlyWhiteSpacesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string txt)
            {
                string ret = "";
                foreach (char c in txt)
                    ret += char.IsWhiteSpace(c) ? "●" : " ";
                return ret;
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
