/*
 * Maps a RootDirectory.Types value to fixed English display text for data binding. Music, Mae and
 * Auto each get a label, and any other value, such as None, gives null.
 */
using MediaManager.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class GetRootDirectoryTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast requires a boxed Types value; any other object throws
            // InvalidCastException, and null throws NullReferenceException.
            switch ((global::MediaManager.Model.RootDirectory.Types)value)
            {
                case RootDirectory.Types.Music:
                    return "Music";
                case RootDirectory.Types.Mae:
                    return "Entertainment";
                case RootDirectory.Types.Auto:
                    return "Both audio and video files";
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
