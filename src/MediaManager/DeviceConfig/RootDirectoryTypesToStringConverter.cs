/*
 * Gives the localized label for a RootDirectory.Types value, using the short resource keys. Values
 * that are not RootDirectory.Types, and types without a case such as Undefined, give an empty
 * string. ConvertBack is not supported.
 */
using System;
using System.Windows.Data;
using MediaManager.Model;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class RootDirectoryTypesToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is RootDirectory.Types types)
            {
                switch (types)
                {
                    case RootDirectory.Types.Music: return GUIUtils.GetStringResource("cmf_File_SendTo_Music");
                    // Mae maps to its own resource, while Podcast and Audiobook share the combined
                    // podcast and audiobook text.
                    case RootDirectory.Types.Mae : return GUIUtils.GetStringResource("cmf_File_SendTo_MAE");
                    // Mixed uses the short label key, unlike the _Long key in
                    // FolderTypesToStringConverter.
                    case RootDirectory.Types.Mixed: return GUIUtils.GetStringResource("MediaOutputConfig_Type_Mixed");
                    case RootDirectory.Types.Video: return GUIUtils.GetStringResource("IDS_Video");
                    // Podcast falls through to the Audiobook case. This matters because
                    // StorageConfigUserControl stores its podcast_audiobook choice as Podcast.
                    case RootDirectory.Types.Podcast :
                    case RootDirectory.Types.Audiobook : return GUIUtils.GetStringResource("MediaOutputConfig_Type_PodcastAudiobook");
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
