/*
 * Turns a MediaTypes value into a localized display name by looking up one string resource per
 * type; bindings use Convert one way, and GetFriendlyName can also be called directly from code.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MediaManager.Model;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.Converters
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class MediaTypeToWordsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed without a check, so a null input throws here rather than
            // producing a fallback name.
            MediaTypes mediaType = (MediaTypes)value;
            return GetFriendlyName(mediaType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way use is supported; a two-way binding that writes back reaches this and
            // throws.
            throw new NotImplementedException();
        }

        public static string GetFriendlyName(MediaTypes mediaType)
        {
            // Each listed type maps to its own resource key, e.g. Movies reads
            // MediaOutputConfig_Type_Movies; any value not listed returns null, so callers must
            // handle a missing name.
            return mediaType switch
            {
                MediaTypes.MusicFiles => GUIUtils.GetStringResource("MediaOutputConfig_Type_MusicFiles"),
                MediaTypes.MusicVideos => GUIUtils.GetStringResource("MediaOutputConfig_Type_MusicVideos"),
                MediaTypes.Movies => GUIUtils.GetStringResource("MediaOutputConfig_Type_Movies"),
                MediaTypes.TVSeries => GUIUtils.GetStringResource("MediaOutputConfig_Type_TVSeries"),
                MediaTypes.VideoPodcasts => GUIUtils.GetStringResource("MediaOutputConfig_Type_VideoPodcasts"),
                MediaTypes.OtherVideos => GUIUtils.GetStringResource("MediaOutputConfig_Type_OtherVideos"),
                MediaTypes.RecordedStreams => GUIUtils.GetStringResource("MediaOutputConfig_Type_RecordedStreams"),
                MediaTypes.AudioPodcasts => GUIUtils.GetStringResource("MediaOutputConfig_Type_AudioPodcasts"),
                MediaTypes.AudioBooks => GUIUtils.GetStringResource("MediaOutputConfig_Type_AudioBooks"),
                MediaTypes.OtherAudios => GUIUtils.GetStringResource("MediaOutputConfig_Type_OtherAudios"),
                _ => null
            };
        }
    }
}
