/*
 * Finds an image for a plugin by name. It serves as a multi-value converter, where only the first
 * bound value, read as a string, is used. GetDeviceGeometryConverter also calls it directly. It
 * prefers a FaviconControl built from a website URL and falls back to an image loaded from a file
 * path. Each lookup first asks the Templist plugin store, then scans the plugins view model's list
 * for a case-insensitive name match.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using CytaRo.Common;
using CytaRo.Plugins;
using ManagedInterfaces;
using BelsaTra.Utils;
using MediaManager.Model;

namespace CytaRo.MediaManager.Converters
{
    public class GetPluginImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            return GetPluginImage(values.FirstOrDefault() as string);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        
        public static object GetPluginImage(string pluginName)
        {
            if (string.IsNullOrEmpty(pluginName))
            {
                // A null or empty name returns null before any store or list lookup.
                return null;
            }
            // The store's favicon URL is used when it is not null. Otherwise the first list entry
            // whose PluginName matches, ignoring case, supplies UrlForIconsCache. Either step may
            // yield null.
            string website = TormeraComponents.Templist.TemplistBusinessLogic.PluginStore.FindSearchPluginByName(pluginName)?.UrlForFavIconsCache
                             ?? PluginDialogsManager.Instance.PluginsViewModel.BusinessLogicBridge
                                 .GetAllPluginsList()
                                 ?.FirstOrDefault(p => string.Equals(p.PluginName, pluginName, StringComparison.InvariantCultureIgnoreCase))
                                 ?.UrlForIconsCache;
            if (!string.IsNullOrEmpty(website))
            {
                // A NaN width and height leave the control's size to layout.
                return new FaviconControl()
                {
                    WebsiteUrl = website,
                    Text = pluginName,
                    Width = double.NaN,
                    Height = double.NaN
                };
            }
            else
            {
                // A missing URL is only logged, and the method then goes on to the file path
                // lookup.
                Logger.Instance().WriteLog(LogLevels.logERROR, $"GetPluginImagePathMultiConverter.GetPluginImage: Cannot detect the favicon for '{pluginName}'");
            }

            // The same two-step lookup is repeated for an image path. The method returns null when
            // neither source has one.
            string path = TormeraComponents.Templist.TemplistBusinessLogic.PluginStore.FindSearchPluginByName(pluginName)?.ImagePath
                          ?? PluginDialogsManager.Instance.PluginsViewModel.BusinessLogicBridge
                              .GetAllPluginsList()
                              ?.FirstOrDefault(p => string.Equals(p.PluginName, pluginName, StringComparison.InvariantCultureIgnoreCase))
                              ?.IconPath;
            if (!string.IsNullOrEmpty(path))
            {
                return ImageUtils.GetImageFromFile(path);
            }
            return null;
        }
    }
}
