/*
 * Joins a link title and a media title as "link - media" for display. With an unset link binding
 * it shows the media title alone, and with fewer than two values it shows "----".
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    public class LinkTitleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length >= 2)
            {
                var linkTitle = values[0].ToString();
                var mediaTitle = values[1].ToString();
                return values[0] != DependencyProperty.UnsetValue ? $"{linkTitle} - {mediaTitle}" : mediaTitle;
            }
            else
                return "----";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
