/*
 * Tells whether all bound values read as the same string, returning true only when exactly one
 * distinct form remains.
 */
namespace CytaRo.Converters
{
    using System;
    using System.Windows.Data;
    using System.Linq;
    using System.Globalization;

    public class SameStringMultiConverter : IMultiValueConverter
    {
        public bool IgnoreCase { get; set; } = true;
        public bool Trim { get; set; } = true;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Each value is upper-cased, then trimmed; "Abc" and " abc " both become "ABC" and
            // match, nulls stay null, and an empty values array yields false.
            var distinct = values
                .Select(v => v?.ToString())
                .Select(v => IgnoreCase ? v?.ToUpperInvariant() : v)
                .Select(v => Trim ? v?.Trim() : v)
                .Distinct().ToArray();
            return distinct.Length == 1;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
