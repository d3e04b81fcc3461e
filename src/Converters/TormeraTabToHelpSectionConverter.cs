/*
 * Maps a TormeraTabViews value to help-section text read through GUIUtils.GetStringResource.
 * Convert switches on the tab and returns the string for that tab's resource key. ConvertBack
 * throws, so the converter only works one way.
 */
using System;
using System.Windows.Data;

using BelsaTra.Utils;

using ManagedInterfaces;

namespace CytaRo.Converters {
    /// <summary>
    /// Converts Tormera window ID (TormeraTabViews) to Help section name
    /// </summary>
    public class TormeraTabToHelpSectionConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Values that are not TormeraTabViews, and tabs not listed below, give null.
            if(value is TormeraTabViews) {
                switch((TormeraTabViews) value) {
                case TormeraTabViews.Songs:
                    return GUIUtils.GetStringResource("tormeraHelp_music_pc");
                // Search results and favorites share one help section, and so do the two TV tabs
                // below.
                case TormeraTabViews.SearchResults:
                case TormeraTabViews.Favorites:
                    return GUIUtils.GetStringResource("tormeraHelp_music_load");
                case TormeraTabViews.WishingOrDownloadedSongs:
                    return GUIUtils.GetStringResource("tormeraHelp_music_wish");
                case TormeraTabViews.Videos:
                    return GUIUtils.GetStringResource("tormeraHelp_video_pc");
                case TormeraTabViews.Podcasts:
                    return GUIUtils.GetStringResource("tormeraHelp_podcasts_pc");
                case TormeraTabViews.Library:
                    return GUIUtils.GetStringResource("tormeraHelp_myAudio");
                case TormeraTabViews.TvFavorites:
                case TormeraTabViews.TvResults:
                    return GUIUtils.GetStringResource("tormeraHelp_tv");
                case TormeraTabViews.PodcastFavorites:
                    return GUIUtils.GetStringResource("tormeraHelp_podcasts");
                }
            }
            return null;
        }

        /// <summary>
        /// Throwing here means any binding that uses this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
