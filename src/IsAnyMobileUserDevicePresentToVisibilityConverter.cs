/*
 * Turns a UserDevices value into a Visibility depending on whether any listed device is not a
 * Windows device.
 */
using static TormeraComponents.TormeraServerAPI.UserAPI;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CytaRo
{
    public class IsAnyMobileUserDevicePresentToVisibilityConverter : IValueConverter
    {
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null parameter or "0" shows the element when a non-Windows device exists; any
            // other parameter inverts that, e.g. "1" with only Windows devices gives Visible.
            var isVisibleState = parameter != null ? parameter.ToString() : "0";

            if (value is UserDevices user && user.devices != null)
            {
                if (user.devices.Any(d => !d.IsWindows))
                    return isVisibleState == "0" ? Visibility.Visible : Visibility.Collapsed;
            }

            return isVisibleState == "0" ? Visibility.Collapsed : Visibility.Visible;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
