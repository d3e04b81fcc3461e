/*
 * Formats a multi-binding pair as display text. The first value is read as a string. The second
 * value is added in parentheses only when it is a short, int or long greater than zero. A null or
 * empty first value gives an empty string whatever the second holds, and converting back is
 * rejected.
 */
using System;
using System.Windows;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.Converters
{
    public class AlbumYearMixer : IMultiValueConverter
    {
        public object Convert (object[] value, System.Type targetType,
                               object parameter, System.Globalization.CultureInfo culture)
        {
            string str = value[0] as string;
            string valStr = null;
            object val = value[1];
            if (value[1] != null &&  
                (value[1] is short || value[1] is int || value[1] is long) )
            {
                long valInt = System.Convert.ToInt64(val);
                // Zero and negative numbers are dropped. For example, "Blue" with 1999 gives "Blue
                // (1999)", but "Blue" with 0 gives "Blue".
                if (valInt > 0)
                {
                    valStr = valInt.ToString();
                }
            }

            if (string.IsNullOrEmpty (str)) 
                return "";
            
            string outVal = str;

            if (!string.IsNullOrEmpty(valStr))
            {
                outVal += " (";
                outVal += valStr;
                outVal += ")";
            }
            return outVal;
        }

        public object[] ConvertBack (object value, System.Type[] targetType,
                                     object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException ("ConvertBack Not supported!");
        }
    }
}
