/*
 * Shows an element only when the bound value's string form equals the converter parameter,
 * comparing ordinally with optional case folding.
 */
namespace CytaRo.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Globalization;

    /// <summary>
    /// Returns Visible if string passed in value and the parameter match.
    /// Otherwise, returns Collapsed.
    /// </summary>
    public class StringToVisibilityConverter : IValueConverter
    {
        public bool IgnoreCase { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string testValue = value != null ? value.ToString() : null,
                testParam = parameter != null ? parameter.ToString() : null;
            // A null value and a null parameter compare equal and give Visible; with IgnoreCase
            // set, "Video" against "video" also gives Visible, while a null value against any
            // non-null parameter gives Collapsed.
            var result = string.Equals(testValue, testParam, IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) ? Visibility.Visible : Visibility.Collapsed;

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
