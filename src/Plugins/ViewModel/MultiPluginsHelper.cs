/*
 * Stateless helpers for plugin names: intersecting name lists, joining names into a
 * comma-separated summary, and checking whether a plugin supplies speed-limit or drag-and-drop
 * warning texts in the current language.
 */
using Capture;
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.Plugins.ViewModel
{
    public static class MultiPluginsHelper
    {
        /// <summary>
        /// A null list on either side gives an empty list rather than an exception.
        /// </summary>
        public static List<string> GetIntersectedPluginsNames(List<string> list1, List<string> list2)
        {
            if (list1 == null || list2 == null)
            {
                return new List<string>();
            }

            // Intersect keeps the distinct names of list1 that also occur in list2, in list1's
            // order, compared case-sensitively; for example {A, B, A} with {A} gives {A}.
            return list1.Intersect(list2).ToList();
        }

        public static List<string> GetNeededPluginsForPlayback(List<ILocalPlayerPluginManaged> plugins, List<string> usedPluginsNames)
        {
            // Names of the given plugins that also appear in the used names list.
            return plugins.Select(p => p.GetName()).ToList().Intersect(usedPluginsNames).ToList();
        }

        public static string GetSummaryFromPluginsNames(List<string> pluginsNames)
        {
            // An empty list gives an empty string; for example {A, B} gives "A, B".
            return string.Join(", ", pluginsNames);
        }

        public static string GetSummaryFromPluginsNames(List<ILocalPlayerPluginManaged> plugins)
        {
            List<string> pluginsNames = plugins.Select(p => p.GetName()).ToList();

            return string.Join(", ", pluginsNames);
        }

        public static bool PluginHasSpeedLimitWarnings(ILocalPlayerPluginManaged plugin)
        {
            // True when either the minimum or the maximum speed warning text is non-empty.
            return !string.IsNullOrEmpty(plugin.GetDialogText(EnumPluginTextKey.Warning_minSpeedSetDetails_Text, LanguageSupport.CurrentLanguage))
                || !string.IsNullOrEmpty(plugin.GetDialogText(EnumPluginTextKey.Warning_maxSpeedSetDetails_Text, LanguageSupport.CurrentLanguage));
        }

        public static bool PluginHasDragAndDropWarnings(ILocalPlayerPluginManaged plugin)
        {
            // Same test, made on the minimum and maximum drag size warning texts.
            return !string.IsNullOrEmpty(plugin.GetDialogText(EnumPluginTextKey.Warning_minSizeDragSetDetails_Text, LanguageSupport.CurrentLanguage))
                || !string.IsNullOrEmpty(plugin.GetDialogText(EnumPluginTextKey.Warning_maxSizeDragSetDetails_Text, LanguageSupport.CurrentLanguage));
        }
    }
}
