/*
 * Picks the data template for an item display by its layout. Each named template property reads
 * and writes one entry of a dictionary keyed by layout, so setting a property to null removes that
 * entry. MoItemsTemplate only fills the four media-database layouts that are still empty.
 * SelectTemplate maps the item to a layout through GetItemDisplayLayoutConverter.GetLayout and
 * falls back to GenericTemplate when that layout has no template.
 */
using SolneTor;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using SearchMusic;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    public class TemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Holds only non-null templates; a missing key means the layout has no template of its
        /// own.
        /// </summary>
        private readonly Dictionary<ItemDisplayLayout, DataTemplate> layouts = new Dictionary<ItemDisplayLayout, DataTemplate>();

        public DataTemplate? MusicTemplate
        {
            get => GetTemplate(ItemDisplayLayout.Music);
            set => SetTemplate(ItemDisplayLayout.Music, value);
        }

        public DataTemplate? MoviesTemplate
        {
            get => GetTemplate(ItemDisplayLayout.Movies);
            set => SetTemplate(ItemDisplayLayout.Movies, value);
        }

        public DataTemplate? SeriesTemplate
        {
            get => GetTemplate(ItemDisplayLayout.Series);
            set => SetTemplate(ItemDisplayLayout.Series, value);
        }

        public DataTemplate? OtherMoTemplate
        {
            get => GetTemplate(ItemDisplayLayout.Other);
            set => SetTemplate(ItemDisplayLayout.Other, value);
        }

        public DataTemplate? RadioStreamTemplate
        {
            get => GetTemplate(ItemDisplayLayout.RadioStream);
            set => SetTemplate(ItemDisplayLayout.RadioStream, value);
        }

        public DataTemplate? TvTemplate
        {
            get => GetTemplate(ItemDisplayLayout.Tv);
            set => SetTemplate(ItemDisplayLayout.Tv, value);
        }

        public DataTemplate? TvLiveStreamTemplate
        {
            get => GetTemplate(ItemDisplayLayout.TvLiveStream);
            set => SetTemplate(ItemDisplayLayout.TvLiveStream, value);
        }

        public DataTemplate? PodcastTemplate
        {
            get => GetTemplate(ItemDisplayLayout.Podcast);
            set => SetTemplate(ItemDisplayLayout.Podcast, value);
        }

	public DataTemplate? ConvertTrackTemplate
        {
            get => GetTemplate(ItemDisplayLayout.ConvertTrack);
            set => SetTemplate(ItemDisplayLayout.ConvertTrack, value);
        }

	public DataTemplate? DvdTrackTemplate
        {
            get => GetTemplate(ItemDisplayLayout.DvdTrack);
            set => SetTemplate(ItemDisplayLayout.DvdTrack, value);
        }

        /// <summary>
        /// Write-only fallback. Because ??= keeps any template already set, the result depends on
        /// the order the properties are assigned. For example, if MusicTemplate was set earlier it
        /// stays, and only Movies, Series and Other take this value.
        /// </summary>
        public DataTemplate? MoItemsTemplate
        {
            set
            {
                MusicTemplate ??= value;
                MoviesTemplate ??= value;
                SeriesTemplate ??= value;
                OtherMoTemplate ??= value;
            }
        }

        /// <summary>
        /// Kept outside the dictionary; used when the item's layout has no template.
        /// </summary>
        public DataTemplate? GenericTemplate { get; set; }

        /// <summary>
        /// Gives null for any layout never set, including Invalid, which no property sets.
        /// </summary>
        private DataTemplate? GetTemplate(ItemDisplayLayout layout)
        {
            if (layouts.TryGetValue(layout, out DataTemplate? template))
            {
                return template;
            }
            return null;
        }

        /// <summary>
        /// Null removes the entry instead of being stored, so the dictionary never holds null
        /// values.
        /// </summary>
        private void SetTemplate(ItemDisplayLayout layout, DataTemplate? template)
        {
            if (template == null)
            {
                layouts.Remove(layout);
            }
            else
            {
                layouts[layout] = template;
            }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A non-ItemDisplayData item becomes null after the as cast. GetLayout then reaches
            // its default case and gives Invalid, which has no template here, so GenericTemplate
            // is used, and that may itself be null.
            DataTemplate? template = this.GetTemplate(GetItemDisplayLayoutConverter.GetLayout(item as ItemDisplayData)) ?? this.GenericTemplate;
            return template;
        }
    }
}
