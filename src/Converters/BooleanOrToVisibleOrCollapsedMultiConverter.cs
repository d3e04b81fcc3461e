using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.Converters
{
    /// <summary>
    /// Visible when at least one of the bound values is true, else Collapsed.
    /// </summary>
    public class BooleanOrToVisibleOrCollapsedMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            => values != null && values.Any(v => v is bool b && b) ? Visibility.Visible : Visibility.Collapsed;

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
