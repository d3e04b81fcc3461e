/*
 * Command-menu filter for search results that can be recorded, plus a converter that reports
 * whether a list holds no video search result.
 */
using GlobalPlayer;
using SearchMusic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace CytaRo
{
    public class RecordAudioTrackFilter : BelsaTra.RSControls.CommandMenuFramework.ItemFilter<SearchResultData>
    {
        protected override bool PassItem(SearchResultData item) => !item.IsMusicCollectionSearchResult && !item.TormeraItem.isRunning() && item.TormeraItem.Icon != SolneTor.IconType.Stop;
    }

    public class OnlyAudioSearchResultsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var items = value as IList<object>;
            // Entries that are not SearchResultData are ignored, so an empty list, or one with no
            // search results, yields true.
            return items.OfType<SearchResultData>().All(i => !i.IsVideo);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
