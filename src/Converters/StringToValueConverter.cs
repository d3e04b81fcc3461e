/*
 * Parses the bound string with the TypeDescriptor converter for T, always using the invariant
 * culture whatever culture the binding passes. Any exception from the conversion is swallowed and
 * default(T) is returned; for example, "abc" with T = int gives 0. ConvertBack throws, so only
 * one-way bindings can use it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.Converters
{
    /// <summary>
    /// Converts a string into T with T's type converter; null, empty or unconvertible text gives default(T).
    /// </summary>
    public class StringToValueConverter<T> : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string text && !string.IsNullOrEmpty(text))
            {
                try
                {
                    return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, text);
                }
                catch (Exception)
                {
                }
            }
            // A value that is not a string, even one already of type T, also yields default(T)
            // rather than being passed through.
            return default(T);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
