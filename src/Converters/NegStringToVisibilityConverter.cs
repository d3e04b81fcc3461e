/*
 * Hides an element when the bound value's string form equals the converter parameter and shows it
 * otherwise, the inverse of StringToVisibilityConverter.
 */
namespace CytaRo.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Globalization;

    /// <summary>
    /// Returns Collapsed if string passed in value and the parameter match.
    /// Otherwise, returns Visible.
    /// </summary>
    public class NegStringToVisibilityConverter : IValueConverter
    {
        public bool IgnoreCase { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string testValue = value != null ? value.ToString() : null,
                testParam = parameter != null ? parameter.ToString() : null;
            // Comparison is ordinal, optionally ignoring case, and the culture argument is unused;
            // a null value with a null parameter counts as equal and gives Collapsed.
            var result = string.Equals(testValue, testParam, IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) ? Visibility.Collapsed : Visibility.Visible;

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
