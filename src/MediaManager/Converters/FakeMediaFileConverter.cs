/*
 * Looks up the first media file view model that matches a binding value. A Device yields the first
 * file whose entity lives on that device. A plugin name string yields the first search-result file
 * from that plugin, compared case-insensitively under the current culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using MediaManager;
using MediaManager.Model;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager.Converters
{
    public class FakeMediaFileConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Device device)
            {
                // Cloud drives and search-result devices get no file and fall through to null.
                if (device.Type != DeviceTypes.CloudDrive && device.Type != DeviceTypes.SearchResult)
                    return MoManager.Instance.DataProvider.MediaFileVms.FirstOrDefault(f => f.Entity.Device == device);
            }
            else if (value is string pluginName)
            {
                return MoManager.Instance.DataProvider.MediaFileVms.FirstOrDefault(f => f.IsSearchResult && 
                    string.Equals(f.PluginName, pluginName, StringComparison.CurrentCultureIgnoreCase));
            }

            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
