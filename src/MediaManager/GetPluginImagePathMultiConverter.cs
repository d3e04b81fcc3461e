/*
 * Turns the first bound value, read as a plugin name, into a bitmap for a one-way WPF
 * multi-binding. A search plugin's image path is tried first; failing that, the icon path of the
 * first plugin in the full list whose name matches case-insensitively is used, and the chosen path
 * is then loaded from file.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using TormeraComponents.Templist;
using log4net;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo.MediaManager
{
    public class GetPluginImagePathMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing or non-string first value becomes null here, so the result is null.
            return GetPluginImage(values.FirstOrDefault() as string);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public static BitmapImage GetPluginImage(string pluginName)
        {
            if (string.IsNullOrEmpty(pluginName)) return null;
            //1. is search plugin
            var path = TemplistBusinessLogic.PluginStore.FindSearchPluginByName(pluginName)?.ImagePath;

            if (string.IsNullOrEmpty(path))
            {
                path = PluginDialogsManager.Instance.PluginsViewModel.BusinessLogicBridge.GetAllPluginsList()
                    ?.FirstOrDefault(p => string.Equals(p.PluginName, pluginName, StringComparison.InvariantCultureIgnoreCase))?.IconPath;                
            }

            return path.GetImageFromFile();            
        }
    }
}
