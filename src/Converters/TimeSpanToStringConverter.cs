/*
 * Formats a TimeSpan as an hours-based clock string chosen by the converter parameter. Days are
 * folded into hours, so the output never shows a day part. Formats that are not recognised, and
 * values that are not TimeSpans, give an empty string. Results containing a minus sign are logged
 * as a warning but still returned.
 */
using System;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.Converters
{
    public class TimeSpanToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((value != null) && (value is TimeSpan))
            {
                // The parameter is cast to string and names the format.
                return ConvertTimeSpan((TimeSpan)value, (string)parameter);
            }

            return String.Empty;
        }

        private string ConvertTimeSpan(TimeSpan timeSpan, string output)
        {
            string returnValue = String.Empty;

            switch (output)
            {
                case "DayAsHours_HM":
                    // Example: 1 day, 2 h, 5 min gives (24+2)=26, so "26:05".
                    returnValue = (timeSpan.Days * 24 + timeSpan.Hours).ToString("D2") + ":" + timeSpan.Minutes.ToString("D2");
                    break;
                case "DayAsHours_HMS":
                    string hourStr = String.Empty;
                    int hours = (timeSpan.Days * 24) + timeSpan.Hours;
                    // The hour part is omitted when it is zero, so 0:03:07 gives "03:07" while
                    // 1.02:03:04 gives "26:03:04".
                    if (hours > 0) {
                        hourStr = hours.ToString("D2") + ":";
                    }
                    returnValue = hourStr + timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2");
                    break;
            }

            // Negative TimeSpans have negative components, and "D2" renders -5 as "-05", so a
            // minus sign here means the input was negative.
            if (returnValue.Contains("-"))
            {
                Logger.Instance().WriteLog(LogLevels.Warning, String.Format("4.Invalid returned playedAge {0}",  timeSpan.ToString()));
            }

            return returnValue;
        }


        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("TimeSpanToStringConverter ConvertBack not supported!");
            
        }

    
    }
}
