using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using MOP;

namespace CytaRo.MopConverters
{
    /// <summary>
    /// Text of a playlist sort order. The table is filled once by MpSortPlaylistControl from the
    /// string resources; an order without an entry shows its name.
    /// </summary>
    public class PlaylistSortToStringConverter : IValueConverter
    {
        public static Dictionary<PlaylistSort, String> resources;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is PlaylistSort sort && resources != null && resources.TryGetValue(sort, out var text))
                return text;
            return value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
