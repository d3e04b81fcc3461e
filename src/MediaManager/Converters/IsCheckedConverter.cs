/*
 * Reports whether the first bound value is checked in the shared MultiSelectionManager. Other
 * bound values are ignored by the conversion, but they still make the multi-binding run again when
 * they change. A shared static Instance is also provided.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using MediaManager;

namespace CytaRo.MediaManager.Converters
{
    public class IsCheckedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return MultiSelectionManager.Instance.IsChecked(values.FirstOrDefault());
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public static IsCheckedConverter Instance { get; } = new IsCheckedConverter();
    }
}
