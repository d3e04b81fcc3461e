/*
 * Two one-way WPF converters that map a NewDeviceType value to a localized display string. One
 * gives the device type's name, and the other its description. Each looks the value up in a static
 * table filled from string resources. Unknown or non-NewDeviceType values give null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using BelsaTra.Utils;
using MediaManager.DeviceConfig;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class GetNewDeviceNameConverter : IValueConverter
    {
        /// <summary>
        /// Filled once at type initialization, so the strings are the resources current then; later
        /// resource changes are not picked up.
        /// </summary>
        private static readonly Dictionary<NewDeviceType, string> localizedNames = new()
        {
            { NewDeviceType.Android, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Name_Android") },
            { NewDeviceType.Ios, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Name_iOS") },
            { NewDeviceType.Cloud, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Name_Cloud") },
            { NewDeviceType.Usb, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Name_Usb") },
            { NewDeviceType.LocalCollection, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Name_LocalCollection") },
            { NewDeviceType.MediaServer, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Name_MediaServer") },
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A boxed enum value is matched by type here. A null, a string or any other type falls
            // through to null, and so does an enum value without an entry.
            if (value is NewDeviceType deviceType)
            {
                if (localizedNames.TryGetValue(deviceType, out var name))
                {
                    return name;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter; writing a value back throws.
            throw new NotImplementedException();
        }
    }
    /// <summary>
    /// Uses the same lookup as GetNewDeviceNameConverter, with its own table of description
    /// resources.
    /// </summary>
    public class GetNewDeviceDescriptionConverter : IValueConverter
    {
        private static readonly Dictionary<NewDeviceType, string> localizedDescriptions = new()
        {
            { NewDeviceType.Android, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Description_Android") },
            { NewDeviceType.Ios, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Description_iOS") },
            { NewDeviceType.Cloud, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Description_Cloud") },
            { NewDeviceType.Usb, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Description_Usb") },
            { NewDeviceType.LocalCollection, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Description_LocalCollection") },
            { NewDeviceType.MediaServer, GUIUtils.GetStringResource("DeviceConfig_NewDevice_Description_MediaServer") },
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is NewDeviceType deviceType)
            {
                // Example: NewDeviceType.Usb returns the string resolved for
                // DeviceConfig_NewDevice_Description_Usb when the type was initialized.
                if (localizedDescriptions.TryGetValue(deviceType, out var name))
                {
                    return name;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
