/*
 * Picks the item template for the export preview track list by each item's runtime type:
 * SearchTrackData gets the top-hits track template, SearchResultData the extended result template,
 * and any other type throws ArgumentException.
 */
using SearchMusic;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class ExportPreviewTracksItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TrackDataForTopHitsTemplate { get; set; }

        public DataTemplate SearchResultTopHitsExtendedDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // SearchTrackData is tested first, so it wins over the SearchResultData branch for any
            // item that matches both.
            if (item is SearchTrackData t)
            {
                return TrackDataForTopHitsTemplate;
            }
            else if (item is SearchResultData r)
            {
                return SearchResultTopHitsExtendedDataTemplate;
            }

            throw new ArgumentException("unexpected type in TracksDataTemplateSelector.SelectTemplate: " + item.ToString());
        }
    }
}
