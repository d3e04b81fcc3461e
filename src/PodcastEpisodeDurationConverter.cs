/*
 * Formats a duration given in whole seconds as "h:mm:ss" when it reaches an hour, otherwise as
 * "m:ss". Zero or negative values show as an empty string.
 */
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class PodcastEpisodeDurationConverter : System.Windows.Data.IValueConverter
    {
        #region ivalueconverter Members

        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int; any other type or null makes the unboxing throw.
            int duration = (int)value;
            if (duration > 0)
            {
                // Example: 3725 seconds gives hours 1, minutes 2, seconds 5, which becomes
                // "1:02:05".
                int hours = duration / 3600;
                int minutes = (duration / 60) % 60;
                int seconds = duration % 60;

                if (hours > 0)
                    return hours.ToString() + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");

                // Under an hour the minutes are not padded, so 125 seconds becomes "2:05".
                return minutes.ToString() + ":" + seconds.ToString("00");
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {

            throw new System.NotSupportedException("Not supported!");
        }

        #endregion

    }
}
