/*
 * Turns a NewDeviceType into an IconGlyph. The type picks a FaIcon, FaIconRegistry supplies that
 * icon's glyph and font resource key, and the key is resolved against the running application's
 * resources. Unlisted types and values that are not a NewDeviceType give null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using MediaManager.DeviceConfig;

namespace CytaRo.MediaManager.Converters
{
    public class GetNewDeviceIconGlyphConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is NewDeviceType type)
            {
                // PC maps to the laptop icon and Disk to the hard-drive icon. Any other type maps
                // to null, and no glyph is built for it.
                FaIcon? icon = type switch
                {
                    NewDeviceType.PC => FaIcon.Laptop,
                    NewDeviceType.Disk => FaIcon.HardDrive,
                    NewDeviceType.USB => FaIcon.Usb,
                    NewDeviceType.DropBox => FaIcon.Dropbox,
                    NewDeviceType.GoogleDrive => FaIcon.GoogleDrive,
                    NewDeviceType.MediaServer => FaIcon.Server,
                    _ => null
                };
                if (icon.HasValue)
                {
                    FaIconDefinition definition = FaIconRegistry.GetDefinition(icon.Value);
                    FontFamily fontFamily = ResolveFontFamily(definition.FontFamilyResourceKey);
                    // The glyph size is fixed at 16.0 and does not depend on targetType or
                    // parameter.
                    return new IconGlyph(definition.Glyph, fontFamily, 16.0);
                }
            }

            return null!;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private FontFamily ResolveFontFamily(string resourceKey)
        {
            // Application.Current can be null when no application is running, and the
            // null-conditional keeps the lookup from throwing then. A key that is missing, or a
            // resource that is not a FontFamily, also ends in the Segoe UI fallback.
            FontFamily? resource = Application.Current?.TryFindResource(resourceKey) as FontFamily;
            if (resource != null)
            {
                return resource;
            }

            return new FontFamily("Segoe UI");
        }
    }
}
