/*
 * Turns two bound strings, a country code and a year, into one bracketed label for a WPF
 * multi-binding, and only supports conversion in that direction.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo
{
    public class CountryAndYearToTextMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needs exactly two values, neither of them UnsetValue, which WPF passes when a source
            // cannot supply a value yet; any other input gives an empty string.
            if (values != null && values.Length == 2
                && values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
            {
                // The 'as' casts turn non-string values into null, so they count as missing.
                string countryCode = values[0] as string;
                string year = values[1] as string;
                if (!string.IsNullOrEmpty(countryCode) && !string.IsNullOrEmpty(year))
                {
                    // Example: "RO" and "1999" give "(RO, 1999)"; "RO" with an empty year gives
                    // "(RO)".
                    return $"({countryCode}, {year})";
                }
                else if (!string.IsNullOrEmpty(countryCode) && string.IsNullOrEmpty(year))
                {
                    return "(" + countryCode + ")";
                }
                else if (string.IsNullOrEmpty(countryCode) && !string.IsNullOrEmpty(year))
                {
                    return "(" + year + ")";
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("CountryAndYearToTextMultiConverter ConvertBack not supported!");
        }
    }
}
