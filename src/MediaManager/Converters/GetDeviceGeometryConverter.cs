/*
 * Maps a device view model to an icon, which it looks up by key through GUIUtils.GetResource.
 * Convert only forwards to the static GetIcon, so other code can get the same icon without a
 * binding. Dropbox and Google Drive devices first try a plugin image found through
 * GetPluginImageConverter. If none is found, they fall back to a generic cloud geometry.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.Converters
{
    public class GetDeviceGeometryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetIcon(value as DeviceVm);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public static object GetIcon(DeviceVm device)
        {
            // A null value, or a value that is not a DeviceVm (the as cast gives null), produces
            // no icon.
            if (device == null)
            {
                return null;
            }


            switch (device.Type)
            {
                case DeviceTypes.Local_Device:
                    return GUIUtils.GetResource("ic_pathGeometry_platform_pc");
                case DeviceTypes.Wasabi_Device:
                    return GUIUtils.GetResource("ic_pathGeometry_device_mediaCollection");
                case DeviceTypes.USB_Device:
                    return GUIUtils.GetResource("ic_pathGeometry_device_usb");
                case DeviceTypes.Dropbox_Device:
                case DeviceTypes.GoogleDrive_Device:
                    // Both cloud types share this path. The device Name is used as the plugin
                    // name, so a name that matches no plugin falls back to the cloud geometry.
                    var plugin = GetPluginImageConverter.GetPluginImage(device.Name);
                    if (plugin == null)
                    {
                        return GUIUtils.GetResource("ic_pathGeometry_device_cloud");
                    }

                    return plugin;
                case DeviceTypes.LongStream_Device:
                    return GUIUtils.GetResource("ic_pathGeometry_external_link");
                case DeviceTypes.Android_Device:
                    return GUIUtils.GetResource("ic_pathGeometry_device_androidDevice");
                case DeviceTypes.Anywhere_Device:
                    return GUIUtils.GetResource("ic_pathGeometry_device_anywhere");
                case DeviceTypes.Media_Server:
                    return GUIUtils.GetResource("ic_pathGeometry_device_media_server");
                // Any device type without a case yields null. A new DeviceTypes member therefore
                // shows no icon until it gets a case here.
                default:
                    return null;
            }
        }
    }
}
