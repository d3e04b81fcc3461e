/*
 * Maps a RootDirectory.Types value to a description looked up through GUIUtils.GetResource. The
 * key is built per type (Music, Mae, Auto), and any other value returns null. The cast requires a
 * boxed Types value, and ConvertBack is not supported, so bindings must be one-way.
 */
using MediaManager.Model;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class GetRootDirectoryTypeDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each key follows the pattern "SelectMediaFolderTypeDlg_TypeDescription_" plus the
            // type name, so a new type needs a matching resource entry.
            switch ((RootDirectory.Types)value)
            {
                case RootDirectory.Types.Music:
                    return GUIUtils.GetResource("SelectMediaFolderTypeDlg_TypeDescription_Music");
                case RootDirectory.Types.Mae:
                    return GUIUtils.GetResource("SelectMediaFolderTypeDlg_TypeDescription_Mae");
                case RootDirectory.Types.Auto:
                    return GUIUtils.GetResource("SelectMediaFolderTypeDlg_TypeDescription_Auto");
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
