/*
 * Gives the localized label for a StorageConfigUserControl.FolderTypes value. The
 * podcast/audiobook type and the mixed type use the long form of their labels. Any other value
 * gives an empty string, and ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class FolderTypesToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is StorageConfigUserControl.FolderTypes folderType)
            {
                // An enum value without a case drops out of the switch and reaches the
                // empty-string return.
                switch (folderType)
                {
                    case StorageConfigUserControl.FolderTypes.music:
                        return GUIUtils.GetStringResource("MediaOutputConfig_Type_MusicFiles");
                    case StorageConfigUserControl.FolderTypes.video:
                        return GUIUtils.GetStringResource("MediaOutputConfig_Type_VideoFiles");
                    // These _Long keys differ from the short keys that
                    // RootDirectoryTypesToStringConverter uses for the same folder kinds.
                    case StorageConfigUserControl.FolderTypes.podcast_audiobook:
                        return GUIUtils.GetStringResource("MediaOutputConfig_Type_PodcastAudiobook_Long");
                    case StorageConfigUserControl.FolderTypes.mixed:
                        return GUIUtils.GetStringResource("MediaOutputConfig_Type_Mixed_Long");
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
