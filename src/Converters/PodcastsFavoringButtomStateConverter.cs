/*
 * Shows a podcast favoring button only when the binding passes exactly two values: a podcast data
 * model first, then a collection of podcast items. The button is Visible when that collection is
 * empty or holds at least one item that is neither a search result nor already a favorite. Every
 * other input gives Hidden, and the conversion only works one way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.Converters
{
    public class PodcastsFavoringButtomStateConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null != values)
                if (2 == values.GetLength(0))
                    if (null != values[0] && null != values[1])
                        if (values[0] is Podcast.PodcastDataModel && values[1] is IEnumerable<Podcast.PodcastItem>)
                        {
                            IEnumerable<Podcast.PodcastItem> items = values[1] as IEnumerable<Podcast.PodcastItem>;
                            // Example: items {search result, favorite} gives Hidden; adding one
                            // plain non-favorite item gives Visible.
                            if (items.Count() == 0 || items.Any(podcast => false == podcast.IsSearchResult && false == podcast.IsFavorite))
                                return Visibility.Visible;
                        }

            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("PodcastsFavoringButtomStateConverter.ConvertBack is not supported!");
        }

        #endregion
    }
}
