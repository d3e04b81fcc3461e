/*
 * Turns a history item into the translated label of its tab for display. Any other value,
 * including null, yields null, and converting back always yields null.
 */
using TormeraComponents.ViewHistory;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace CytaRo
{
    public class TabNameToTranslatedStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is IHistoryItem item)
            {
                return HistoryLabelHelper.ToTranslatedString(item.Tab);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
