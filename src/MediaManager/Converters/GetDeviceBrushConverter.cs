/*
 * Maps a device color index to a brush from the current skin's resources, and hands out those
 * indices. Brushes are looked up in the static constructor and again on each skin change, so later
 * conversions use the active skin's brushes. ColorIndexProvider gives physical, self-tracked and
 * server devices an index of 100 plus the order in which each upper-cased id was first seen.
 * Convert maps that index back to an id-specific default brush when one exists, and otherwise to
 * one of seven rotating extra brushes. Non-integer input gets the offline brush.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using TormeraComponents;
using MediaManager.DeviceConfig;
using MediaManager.Model;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.Converters 
{
    public class GetDeviceBrushConverter : IValueConverter 
    {
        /// <summary>
        /// Number of numbered AdditionalDevice brushes loaded, and the modulus for indices that
        /// have no default brush.
        /// </summary>
        private const int nrOfColors = 7;
        public static Brush BubbleBackgroundListenMode { get; private set; }
        public static Brush BubbleForegroundCopyMode { get; private set; }
        private static Brush searchResultBrush;
        private static Brush offlineDeviceBrush;
        private static Brush dropBoxBrush;
        private static Brush googleDriveBrush;
        private static Brush oneDriveBrush;
        private static Brush magentaDriveBrush;
        private static Brush stratoDriveBrush;
        private static Brush boxDriveBrush;
        private static List<Brush> additionalDeviceBrushes;
        /// <summary>
        /// Maps an upper-cased device id to its assigned index. The shown code only adds to it, one
        /// entry per distinct id, so an id keeps its index once given.
        /// </summary>
        private static readonly Dictionary<string, int> devicesWithDefaultColors = new Dictionary<string, int>();

        public static IColorIndexProvider ColorIndexProvider { get; } = new ColorIndexProviderImpl();

        static GetDeviceBrushConverter()
        {
            InitializeBrushes();

            MainWndBase.SkinChangedEvent += InitializeBrushes;
        }

        private static void InitializeBrushes()
        {
            BubbleBackgroundListenMode = GUIUtils.GetResource("Brush_Label_AdditionalInfo_Background") as Brush;
            BubbleForegroundCopyMode = GUIUtils.GetResource("Brush_MM_Text_Bubble_CopyMode") as Brush;
            searchResultBrush = GUIUtils.GetResource("Brush_MM_Text_SearchResultsDevice") as Brush;
            dropBoxBrush = GUIUtils.GetResource("Brush_DeviceDropbox_DefaultColor") as Brush;
            googleDriveBrush = GUIUtils.GetResource("Brush_DeviceGoogleDrive_DefaultColor") as Brush;
            oneDriveBrush = GUIUtils.GetResource("Brush_DeviceOneDrive_DefaultColor") as Brush;
            magentaDriveBrush = GUIUtils.GetResource("Brush_DeviceMagentaDrive_DefaultColor") as Brush;
            stratoDriveBrush = GUIUtils.GetResource("Brush_DeviceStratoHiDrive_DefaultColor") as Brush;
            boxDriveBrush = GUIUtils.GetResource("Brush_DeviceBoxDrive_DefaultColor") as Brush;
            offlineDeviceBrush = GUIUtils.GetResource("Brush_MM_Text_OfflineItem") as Brush;
            // Loads Brush_MM_Text_AdditionalDevice0 through 6; a missing resource leaves a null
            // entry in the list.
            additionalDeviceBrushes = Enumerable.Range(0, nrOfColors).Select(i => GUIUtils.GetResource(
                $"Brush_MM_Text_AdditionalDevice{i}") as Brush).ToList();
        }

        private class ColorIndexProviderImpl : IColorIndexProvider
        {
            public int NrOfColors => nrOfColors;

            public int GetDefaultColorIndex(Device device)
            {
                string deviceId = GetDeviceId(device);
                if (string.IsNullOrEmpty(deviceId))
                    return -1;

                if (!devicesWithDefaultColors.TryGetValue(deviceId, out int index))
                    devicesWithDefaultColors[deviceId] = index = 100 + devicesWithDefaultColors.Count;

                return index;
            }
        }

        private static Brush GetBrush(int colorIndex)
        {
            // An index owned by a registered id gets that id's preset brush, but only if the id is
            // one of the known names.
            if (devicesWithDefaultColors.Any(kv => kv.Value == colorIndex))
            {
                // predefined default colors
                var defaultColorBrush = GetDefaultBrush(devicesWithDefaultColors
                    .Where(kv => kv.Value == colorIndex).FirstOrDefault().Key);
                if (defaultColorBrush != null)
                    return defaultColorBrush;
            }

            if (colorIndex < 0 || additionalDeviceBrushes == null || additionalDeviceBrushes.Count == 0)
                return Brushes.Transparent;

            // Example: index 101 with seven brushes gives 101 % 7 = 3, which is the fourth extra
            // brush.
            colorIndex %= additionalDeviceBrushes.Count;
            return additionalDeviceBrushes[colorIndex];
        }

        private static string GetDeviceId(Device device)
        {
            if (device == null ||
                (device.Type != DeviceTypes.Physical &&
                 device.Type != DeviceTypes.TrackMyself &&
                 device.Type != DeviceTypes.Server))
                return null;

            // Plugin-backed devices are keyed by plugin id rather than device id, so devices of
            // the same plugin share one index.
            string deviceId = (device.IO as PhysicalPluginDeviceIO)?.PluginId ?? device.Id;
            return deviceId?.ToUpperInvariant();
        }

        private static Brush GetDefaultBrush(string deviceId)
        {
            if (string.IsNullOrEmpty(deviceId))
                return null;

            switch (deviceId)
            {
                case "DROPBOX":
                    return dropBoxBrush;
                case "GOOGLEDRIVE":
                    return googleDriveBrush;
                case "ONEDRIVE":
                    return oneDriveBrush;
                case "MAGENTA":
                    return magentaDriveBrush;
                case "BOX":
                    return boxDriveBrush;
                case "?SEARCHRESULT?":
                    return searchResultBrush;
                default:
                    // Any id containing STRATO, not only an exact match, gets the Strato brush.
                    if (deviceId.Contains("STRATO"))
                        return stratoDriveBrush;
                    return null;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int colorIndex)
                return GetBrush(colorIndex);

            // Non-integer values, including null, are shown with the offline brush.
            return offlineDeviceBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
