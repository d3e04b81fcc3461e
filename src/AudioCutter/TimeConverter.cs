/*
 * WPF converter that turns a number of seconds, rounded to five decimals, into a compact time
 * label. It uses h:mm:ss from one hour, m:ss from one minute and bare seconds below that, then
 * appends a fraction when milliseconds remain. ConvertBack always throws, so the converter only
 * works one way.
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.AudioCutter
{
    public class TimeConverter : IValueConverter
    {
        public static double ObjectToDouble(object value)
        {
            return Math.Round(GenUtils.ObjectToDouble(value), 5);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ts = TimeSpan.FromSeconds(Math.Round(ObjectToDouble(value), 5));
            string result;
            if (ts.Hours >= 1)
            {
                result = ts.ToString(@"h\:mm\:ss");
            }
            else if (ts.Minutes >= 1)
            {
                result = ts.ToString(@"m\:ss");
            }
            else
            {
                result = ts.Seconds.ToString();
            }
            if (ts.Milliseconds > 0)
            {
                // The fraction keeps its leading separator; for example, 75.5 seconds gives "1:15"
                // plus ".5", so "1:15.5".
                result += (ts.Milliseconds / 1000.0).ToString("#.###");
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
