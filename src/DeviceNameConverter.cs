/*
 * Builds a display label for a playback device from four bound values: device name, device type,
 * computer name and device UUID. The label joins the type, device and computer, and gains a
 * this-PC marker when the UUID matches this machine's own. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo
{
    public class DeviceNameConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than four bound values cannot make a label, so the localized unknown-device
            // text is returned instead.
            if (values.Length < 4)
            {
                return BelsaTra.Utils.GUIUtils.GetStringResource("MediaTrack_DeviceId_Unknown");
            }

            string device = values[0] as string ?? BelsaTra.Utils.GUIUtils.GetStringResource("MediaTrack_DeviceId_Unknown");
            string type = values[1] as string;
            string currentPC = values[2] as string != null ? " (" + values[2] as string + ")" : "";
            string deviceUUID = values[3] as string;
            // For example, type "Speaker", device "Living room" and computer "DESK" give "Tormera
            // Speaker - Living room (DESK)".
            string renderingDeviceName = "Tormera " + type + " - " + device + currentPC;

            // Only the device whose UUID equals this machine's UUID gets the bracketed this-PC
            // suffix.
            if (TormeraComponents.TormeraInfo.Instance.GetUUID() == deviceUUID)
            {
                renderingDeviceName += " [" + BelsaTra.Utils.GUIUtils.GetStringResource("DeviceConfig_ToMyPhone_DevicesList_ThisPC") + "]";
            }
            
            return renderingDeviceName;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
