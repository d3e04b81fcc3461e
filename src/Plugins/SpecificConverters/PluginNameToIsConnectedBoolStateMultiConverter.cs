/*
 * Turns a plugin name into whether that plugin is currently connected, so a multi-binding can use
 * it. It asks the multi-plugin view model held by the plugin dialogs manager. Converting back is
 * not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ImproveFiles.AI;

namespace CytaRo.Plugins.SpecificConverters
{
    public class PluginNameToIsConnectedBoolStateMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only values[0] is read. A null, empty or non-string first value yields false without
            // asking the view model.
            if (values[0] is string pluginName && !string.IsNullOrEmpty(pluginName))
            {
                return PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.IsPluginConnected(pluginName);
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException($"{nameof(PluginNameToIsConnectedBoolStateMultiConverter)} ConvertBack not supported!");
        }
    }
}
