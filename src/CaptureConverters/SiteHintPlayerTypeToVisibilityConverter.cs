/*
 * Shows an element only when the bound player type equals the configured ExpectedType. Any other
 * value, an unset value or a value of another type collapses the element, and conversion back
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.CaptureConverters
{
    public class SiteHintPlayerTypeToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Set per element in XAML; the comparison is by enum value.
        /// </summary>
        public Capture.SiteHintPlayerType ExpectedType { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != DependencyProperty.UnsetValue && value is Capture.SiteHintPlayerType)
            {
                return (Capture.SiteHintPlayerType) value == ExpectedType ? Visibility.Visible : Visibility.Collapsed;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("SiteHintPlayerTypeToVisibilityConverter ConvertBack not supported!");
        }
    }
}
