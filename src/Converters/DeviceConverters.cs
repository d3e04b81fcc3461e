/*
 * Two display converters for devices. The text converter reads a whole UserDevice and builds a
 * label from its kind, license text and major version. The icon converter reads only a kind string
 * and returns one of three icon objects set from outside. An unrecognized input gives an empty
 * string or null rather than an exception. Converting back throws NotImplementedException.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.Converters
{
    public class TormeraDeviceTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Starts empty, so any value that is not a UserDevice, including null, displays as an
            // empty string and not as null.
            string result = string.Empty;

            if (value is UserDevice device)
            {
                // PC devices show their license text; other kinds show "Tormera " plus the kind.
                if (device.tormeraKind == "PC")
                {
                    // A null license text becomes empty here; the check below then fails on
                    // IsNullOrEmpty and the result stays empty.
                    result = device.licenseDescription ?? string.Empty;
                    // Appends the major version only when the license text lacks it and it is not
                    // TormeraForeverGeneration, e.g. "Pro" with "5" becomes "Pro 5".
                    if (!string.IsNullOrEmpty(device.licenseDescription) &&
                        !string.IsNullOrEmpty(device.tormeraMajorVersion) &&
                        !result.Contains(device.tormeraMajorVersion) &&
                        device.tormeraMajorVersion != BelsaTra.Utils.GlobalUtils.TormeraForeverGeneration.ToString())
                    {
                        result += " " + device.tormeraMajorVersion;
                    }
                }
                else
                {
                    // Every kind other than "PC" gets the fixed prefix, e.g. kind "android" gives
                    // "Tormera android".
                    result = "Tormera " + device.tormeraKind;
                }
            }
            
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotImplementedException();
    }

    public class TormeraDeviceIconConverter : IValueConverter
    {
        /// <summary>
        /// Plain CLR properties rather than dependency properties, so they are assigned once in
        /// markup and cannot be bound.
        /// </summary>
        public object PcDeviceIcon { get; set; }
        public object AndroidDeviceIcon { get; set; }
        public object AppleDeviceIcon { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string tormeraKind)
            {
                // The match is exact and case-sensitive, so "Android" or "ios" falls through to
                // null.
                switch (tormeraKind)
                {
                    case "PC":
                        return PcDeviceIcon;
                    case "iOS":
                        return AppleDeviceIcon;
                    case "android":
                        return AndroidDeviceIcon;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotImplementedException();
    }

}
