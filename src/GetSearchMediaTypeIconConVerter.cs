/*
 * Maps a MediaTypes value to an icon resource for WPF bindings: each of four media types selects a
 * resource key, and that key is looked up through GUIUtils.GetResource.
 */
using TormeraComponents;
using BelsaTra.Utils;
using MediaManager.Model;
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class GetSearchMediaTypeIconConVerter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The key stays null for input that is not a MediaTypes value or for an unlisted enum
            // value. In that case the converter returns null without doing any lookup.
            string resourceString = null;
            if (value is MediaTypes mediaType) {
                switch (mediaType) {
                    case MediaTypes.Audio:
                        resourceString = "ic_pathGeometry_media_audio";
                        break;
                    case MediaTypes.Video:
                        resourceString = "ic_pathGeometry_media_video";
                        break;
                    case MediaTypes.AudioAndVideo:
                        resourceString = "ic_pathGeometry_media_audioAndVideo";
                        break;
                    case MediaTypes.Karaoke:
                        resourceString = "ic_pathGeometry_karaoke";
                        break;
                }
            }
            return resourceString == null ? null : GUIUtils.GetResource(resourceString);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter, because any write-back call throws
            // here.
            throw new NotImplementedException();
        }
    }
}
