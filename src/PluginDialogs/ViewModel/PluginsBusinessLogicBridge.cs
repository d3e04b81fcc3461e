/*
 * Gives the plugin dialogs plugin lists, lookups and config saving from a business-logic object
 * set through SetWishesAndSearchBusinessLogic. Members cast that object to
 * SearchMusicBusinessLogic. The `as` casts give null for another type, while the direct casts
 * throw InvalidCastException. Most members return null or do nothing while no object is set.
 */
using SearchMusic;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using Wishlist;

namespace CytaRo.PluginDialogs.ViewModel
{
    public class PluginsBusinessLogicBridge
    {
        WishesAndSearchBusinessLogicBase businessLogic = null;

        public PluginsBusinessLogicBridge()
        {
        }

        public void SetWishesAndSearchBusinessLogic(WishesAndSearchBusinessLogicBase businessLogic)
        {
            this.businessLogic = businessLogic;
        }

        public List<IPluginManaged> GetAllPluginsList()
        {
            return (businessLogic as SearchMusicBusinessLogic)?.GetAllPluginsList();
        }

        public List<IMoPluginManaged> GetAllMoPluginsList()
        {
            return (businessLogic as SearchMusicBusinessLogic)?.GetAllMoPluginsList();
        }

        public void ResetDialogsToFirstTime()
        {
            // The chained assignment sets AlwaysUseSelectedInfoBoxSettings to false and then
            // UsageRestrictionsAccepted to false on every plugin. It does nothing when the list is
            // null.
            GetAllPluginsList()?.ForEach(p => p.UsageRestrictionsAccepted = p.AlwaysUseSelectedInfoBoxSettings = false);
        }

        public List<ILocalPlayerPluginManaged> GetLocalPluginsList()
        {
            if (businessLogic != null)
            {
                return ((SearchMusicBusinessLogic)businessLogic).GetLocalPluginsList();
            }
            else return null;
        }

        /// <summary>
        /// Matches names without regard to case by lowering both with the current culture, and
        /// wraps the first match in a new PluginStateModel. A null pluginName throws once the list
        /// is non-empty.
        /// </summary>
        public PluginStateModel GetPluginByName(string pluginName)
        {
            if (businessLogic != null)
            {
                List<ILocalPlayerPluginManaged> pluginsList = ((SearchMusicBusinessLogic)businessLogic).GetLocalPluginsList();
                if (pluginsList != null && pluginsList.Count > 0)
                {
                    foreach (ILocalPlayerPluginManaged plugin in pluginsList)
                    {
                        if (plugin.GetName().ToLower().Equals(pluginName.ToLower()))
                        {
                            return new PluginStateModel(plugin);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetPluginByName but on the exact plugin id; it returns null when no
        /// plugin matches.
        /// </summary>
        public PluginStateModel GetPluginById(uint pluginId)
        {
            if (businessLogic != null)
            {
                List<ILocalPlayerPluginManaged> pluginsList = ((SearchMusicBusinessLogic)businessLogic).GetLocalPluginsList();
                if (pluginsList != null && pluginsList.Count > 0)
                {
                    foreach (ILocalPlayerPluginManaged plugin in pluginsList)
                    {
                        if (plugin.GetPluginId().Equals(pluginId))
                        {
                            return new PluginStateModel(plugin);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Saves nothing while no business logic is set.
        /// </summary>
        public void SavePluginConfig(uint pluginId)
        {
            if (businessLogic != null)
            {
                ((SearchMusicBusinessLogic)businessLogic).SavePluginConfig(pluginId);
            }
        }

        /// <summary>
        /// Unlike GetPluginByName, this match is exact and case-sensitive, and it searches the
        /// plugins for the current audio/video settings. It returns the first match or null.
        /// </summary>
        public SearchPluginInfo GetSearchPluginInfoByName(string pluginName)
        {
            List<SearchPluginInfo> pluginsInfo = ((SearchMusicBusinessLogic)businessLogic).getPluginsForCurrentAudioVideoSettings();          
            foreach(SearchPluginInfo info in pluginsInfo)
            {
                if (pluginName.Equals(info.Name))
                {
                    return info;
                }
            }
            return null;
        }
    }
}
