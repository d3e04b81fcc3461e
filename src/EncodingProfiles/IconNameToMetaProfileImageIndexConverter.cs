/*
 * Converts a meta-profile icon name into an image index for data binding.
 */
using System;
using System.Windows.Data;

namespace CytaRo.EncodingProfiles
{
    public class IconNameToMetaProfileImageIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string key = value as string;

            // Null, empty and non-string values all give index 0, and so does any name not matched
            // below.
            if (string.IsNullOrEmpty(key))
                return 0;

            // Each known name maps to a fixed index from 1 to 6; for example "dvd_video" gives 4.
            if (key == "universal_pc_video")
                return 1;

            if (key == "universal_smartphone_video")
                return 2;

            if (key == "windows_media_video")
                return 3;

            if (key == "dvd_video")
                return 4;

            if (key == "apple_video")
                return 5;

            if (key == "old_smartphone_video")
                return 6;

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter is one-way, so any binding that writes back through it throws.
            throw new NotImplementedException();
        }
    }
}
