/*
 * Maps a MediaTypes value to a localized search label for WPF bindings, picking one string
 * resource key per type and fetching it with GUIUtils.GetStringResource.
 */
using TormeraComponents;
using BelsaTra.Utils;
using MediaManager.Model;
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class GetSearchMediaTypeTextConVerter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string resourceString = null;
            // Unlike the icon converter, AudioAndVideo has no case here, so it yields null, as do
            // other unlisted values and non-MediaTypes input.
            if (value is MediaTypes mediaType) {
                switch (mediaType) {
                    case MediaTypes.Audio:
                        resourceString = "MediaType_SearchMusic_Audio";
                        break;
                    case MediaTypes.Video:
                        resourceString = "MediaType_SearchMusic_Video";
                        break;
                    case MediaTypes.Karaoke:
                        resourceString = "MediaType_SearchMusic_Karaoke";
                        break;
                }
            }
            return resourceString == null ? null : GUIUtils.GetStringResource(resourceString);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: any write-back through this converter throws.
            throw new NotImplementedException();
        }
    }
}
