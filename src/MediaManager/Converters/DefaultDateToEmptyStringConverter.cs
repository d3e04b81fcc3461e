/*
 * Shows a DateTime as text, and returns an empty string when the value is not a DateTime or equals
 * DateTime.MinValue, which is the default DateTime value. It also returns an empty string if
 * formatting throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager.Converters
{
    public class DefaultDateToEmptyStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is DateTime dateTime && dateTime != DateTime.MinValue)
            {
                try
                {
                    // Formatting uses the current thread culture and the default format, not the
                    // culture argument.
                    return dateTime.ToString();
                }
                catch (Exception)
                {
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
