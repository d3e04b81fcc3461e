/*
 * Turns a duration in seconds into minutes and zero-padded seconds for display, one way only.
 */
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class SearchResultDurationConverter : System.Windows.Data.IValueConverter
    {   

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throws unless the value is a boxed int.
            int intNumber = (int)value;

            if (intNumber > 0)
            {
                int minutes = intNumber / 60;
                int seconds = intNumber % 60;

                // 125 gives "2:05"; from 6000 seconds, 100 minutes, only the minutes show, and
                // zero or less shows nothing.
                if (minutes >= 100)
                    return minutes.ToString();
                else
                    return minutes.ToString() + ":" + seconds.ToString("00");
            }
            else
                return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }
    }
}
