/*
 * Shows an element only when bound to a non-empty List of PlaylistVm; null, an empty list or any
 * other type collapses it. Conversion back is unsupported.
 */
using MediaManager.TabPlaylists;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    public class ListToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value is List<PlaylistVm> list && list.Count != 0 ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
