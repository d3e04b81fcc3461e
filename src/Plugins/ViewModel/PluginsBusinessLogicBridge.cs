/*
 * Forwards plugin queries and config saves to a search business-logic object that is supplied
 * after construction, and returns null or false until it is set. Source keys lose their last
 * dot-separated segment before any lookup. Local plugins found by source key can be connected or
 * disconnected. The bool results report the plugin's IsConnected state read after the call.
 */
using System.Collections.Generic;
using System.Linq;
using ManagedInterfaces;

namespace CytaRo.Plugins.ViewModel
{
    public class PluginsBusinessLogicBridge : IPluginsOperations
    {
        /// <summary>
        /// Null until SetWishesAndSearchBusinessLogic is called; every forwarding method guards
        /// against that with a null check or ?. operator.
        /// </summary>
        SearchMusic.SearchMusicBusinessLogic businessLogic;

        public void SetWishesAndSearchBusinessLogic(SearchMusic.SearchMusicBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
        }

        public List<IPluginManaged> GetAllPluginsList()
        {
            return businessLogic?.GetAllPluginsList();
        }

        public List<ILocalPlayerPluginManaged> GetLocalPluginsList()
        {
            return businessLogic?.GetLocalPluginsList();
        }

        public List<IMoPluginManaged> GetAllMoPluginsList()
        {
            return businessLogic?.GetAllMoPluginsList();
        }

        public bool IsPluginByNameExists(string pluginName, bool ignoreFunctionality, EnumPluginFunctionality functionality)
        {
            if(businessLogic == null)
                return false;
            return businessLogic.IsPluginByNameExists(pluginName, ignoreFunctionality, functionality);
        }

        public bool IsPluginBySourceKeyExists(string sourcekey, bool ignoreFunctionality, EnumPluginFunctionality functionality)
        {
            if(businessLogic == null)
                return false;
            // The lookup uses the key without its trailing segment, so "a.b.c" is searched as
            // "a.b".
            string sourceKeyWithoutType = DeleteSourceKeyType(sourcekey);
            return businessLogic.IsPluginBySourceKeyExists(sourceKeyWithoutType, ignoreFunctionality, functionality);
        }

        public IPluginManaged GetPluginByName(string pluginName, bool ignoreFunctionality, EnumPluginFunctionality functionality = EnumPluginFunctionality.MusicPlugin)
        {
            return businessLogic?.GetPluginByName(pluginName, ignoreFunctionality, functionality);
        }

        public ILocalPlayerPluginManaged GetLocalPluginByName(string pluginName)
        {
            // The as cast yields null when the found plugin does not implement
            // ILocalPlayerPluginManaged, even if a plugin with that name exists.
            return GetPluginByName(pluginName, false, EnumPluginFunctionality.LocalPlayerPlugin) as ILocalPlayerPluginManaged;
        }

        public IPluginManaged GetPluginBySourceKey(string sourcekey, bool ignoreFunctionality, EnumPluginFunctionality functionality)
        {
            string sourceKeyWithoutType = DeleteSourceKeyType(sourcekey);
            return businessLogic?.GetPluginBySourceKey(sourceKeyWithoutType, ignoreFunctionality, functionality);
        }

        public ILocalPlayerPluginManaged GetLocalPluginBySourceKey(string sourcekey)
        {
            return GetPluginBySourceKey(sourcekey, false, EnumPluginFunctionality.LocalPlayerPlugin) as ILocalPlayerPluginManaged;
        }

        public void SavePluginConfig(uint pluginId)
        {
            businessLogic?.SavePluginConfig(pluginId);
        }

        public bool TemporarilyConnectPlugin(string sourcekey)
        {
            return ConnectPlugin(GetLocalPluginBySourceKey(sourcekey));
        }

        public bool TemporarilyDisconnectPlugin(string sourcekey)
        {
            return DisconnectPlugin(GetLocalPluginBySourceKey(sourcekey));
        }

        public bool SynchronouslyDisconnectPlugin(string sourcekey)
        {
            ILocalPlayerPluginManaged localPlugin = GetLocalPluginBySourceKey(sourcekey);

            if (localPlugin == null)
            {
                return false;
            }
            else if (localPlugin.IsConnected == false)
            {
                return false;
            }
            else
            {
                localPlugin.DisconnectSync();
                // As with DisconnectPlugin, true means the plugin still reports connected after
                // DisconnectSync returned.
                return localPlugin.IsConnected;
            }
        }

        /// <summary>
        /// Removes the text after the last dot: "x.y.z" gives "x.y" and "x." gives "x", while null,
        /// empty or dotless keys come back unchanged.
        /// </summary>
        private string DeleteSourceKeyType(string sourcekey)
        {
            if (string.IsNullOrEmpty(sourcekey) == false)
            {
                List<string> sourceKeyParts = sourcekey.Split('.').ToList();

                if (sourceKeyParts != null && sourceKeyParts.Count >= 2)
                {
                    sourceKeyParts.RemoveAt(sourceKeyParts.Count - 1);
                    return string.Join(".", sourceKeyParts);
                }
            }

            return sourcekey;
        }

        /// <summary>
        /// True only when the plugin exists, was not connected beforehand and reports IsConnected
        /// right after Connect; an already connected plugin also gives false.
        /// </summary>
        public bool ConnectPlugin(ILocalPlayerPluginManaged plugin)
        {
            if (plugin != null)
            {
                if (plugin.IsConnected == false)
                {
                    plugin.Connect(EnumPluginConnectMode.CONNECT_OR_LOGIN);
                    return plugin.IsConnected;
                }
            }

            return false;
        }

        /// <summary>
        /// The result is IsConnected after Disconnect, so true means the plugin is still connected;
        /// false also covers null and already disconnected plugins.
        /// </summary>
        public bool DisconnectPlugin(ILocalPlayerPluginManaged plugin)
        {
            if (plugin != null)
            {
                if (plugin.IsConnected)
                {
                    plugin.Disconnect();
                    return plugin.IsConnected;
                }
            }

            return false;
        }

        public void ResetDialogsToFirstTime()
        {
            // The chained assignment sets AlwaysUseSelectedInfoBoxSettings to false and then
            // UsageRestrictionsAccepted to that same false value; nothing happens when no list is
            // available.
            GetAllPluginsList()?.ForEach(p => p.UsageRestrictionsAccepted = p.AlwaysUseSelectedInfoBoxSettings = false);
        }
    }
}
