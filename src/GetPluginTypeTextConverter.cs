/*
 * Turns a SearchPluginWrapper.Types value into a localized label for display in WPF bindings.
 * Convert first picks a resource key for the type, then looks it up through
 * GUIUtils.GetStringResource; every other value gives null without any lookup.
 */
using BelsaTra.Utils;
using SearchMusic;
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class GetPluginTypeTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string resourceKey = null;
            // A null value or a value of any other type fails this test, so the key stays null.
            if (value is SearchPluginWrapper.Types)
            {
                switch ((SearchPluginWrapper.Types)value)
                {
                    case SearchPluginWrapper.Types.MyMusic:
                        resourceKey = "SearchMusic_PluginsChoice_Type_MyMusic";
                        break;
                    case SearchPluginWrapper.Types.LocalSoftware:
                        resourceKey = "SearchMusic_PluginsChoice_Type_LocalSoftware";
                        break;
                    case SearchPluginWrapper.Types.Website:
                        resourceKey = "SearchMusic_PluginsChoice_Type_Website";
                        break;
                    case SearchPluginWrapper.Types.Plugin:
                        resourceKey = "SearchMusic_PluginsChoice_Type_Plugin";
                        break;
                }
            }
            // The key is still null for anything but the four listed members, such as a Types
            // value with no case, and null is returned instead of looking up a string.
            if (resourceKey == null)
            {
                return null;
            }
            return GUIUtils.GetStringResource(resourceKey);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
