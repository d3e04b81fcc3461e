/*
 * Remembers whether local player plugins were connected and later puts them back into that state.
 * Save calls look each plugin up by name through the shared plugin bridge and record its
 * IsConnected flag in a PluginsStatesStorage. Restore calls read all saved pairs and connect or
 * disconnect only those plugins whose current state differs. RestoreLocalPluginsStates clears the
 * storage afterwards, while RestoreAllLocalPluginsConnectionStates keeps it.
 */
using ManagedInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.Plugins.ViewModel
{
    public class LocalPluginsStatesHandler
    {
        /// <summary>
        /// Last plugin whose state was saved. A save for the same name is skipped until Reset
        /// clears this field, so repeated saves of one plugin keep the first recorded state.
        /// </summary>
        private ILocalPlayerPluginManaged latestLocalPlayerPlugin;
        private PluginsStatesStorage pluginsStatesStorage = new PluginsStatesStorage();

        public void SaveLocalPluginConnectionState(IEnumerable<string> pluginsNames)
        {
            if (pluginsNames.Any())
            {
                foreach (string name in pluginsNames)
                {
                    SaveLocalPluginConnectionState(name);
                }
            }
        }

        public void SaveLocalPluginConnectionState(string pluginName)
        {
            // Only a repeat of the most recently saved name is skipped. Saving A, B, A records A
            // twice, because the field holds B by the third call.
            if (latestLocalPlayerPlugin == null || (latestLocalPlayerPlugin != null && !string.Equals(latestLocalPlayerPlugin.PluginName, pluginName)))
            {
                ILocalPlayerPluginManaged? localPlayerPlugin = PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsBridge.GetLocalPluginByName(pluginName);
                // Names with no matching local plugin record nothing and leave the last-saved
                // plugin unchanged.
                if (localPlayerPlugin != null)
                {
                    pluginsStatesStorage.AddToStorage(localPlayerPlugin.PluginName, localPlayerPlugin.IsConnected);
                    latestLocalPlayerPlugin = localPlayerPlugin;
                }
            }
        }

        public void RestoreAllLocalPluginsConnectionStates()
        {
            Dictionary<string, bool> statesData = pluginsStatesStorage.GetAllItemsFromStorage();
            if (statesData.Any())
            {
                foreach (var state in statesData)
                {
                    RestoreLocalPluginConnectionState(state.Key, state.Value);
                }
            }
        }

        public void RestoreLocalPluginsStates(bool restoreOnlyPreviouslyConnected)
        {
            Dictionary<string, bool> statesData = pluginsStatesStorage.GetAllItemsFromStorage();
            if (statesData.Any())
            {
                foreach(var state in statesData)
                {
                    // With true, only plugins saved as connected are reconnected. With false, only
                    // plugins saved as disconnected are disconnected.
                    if (state.Value == restoreOnlyPreviouslyConnected)
                    {
                        RestoreLocalPluginConnectionState(state.Key, state.Value);
                    }
                }
            }
            // Storage and the last-saved plugin are cleared even when no entry matched.
            Reset();
        }

        private void RestoreLocalPluginConnectionState(string pluginName, bool wasConnected)
        {
            ILocalPlayerPluginManaged? localPlayerPlugin = PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsBridge.GetLocalPluginByName(pluginName);
            // Plugins already in the saved state, or no longer found by name, are left alone.
            if (localPlayerPlugin != null && localPlayerPlugin.IsConnected != wasConnected)
            {
                if (wasConnected)
                {
                    localPlayerPlugin.Connect(EnumPluginConnectMode.PLUGIN_CONNECT_MODE_IMMEDIATELY);
                }
                else
                {
                    localPlayerPlugin.Disconnect();
                }
            }
        }

        public void Reset()
        {
            pluginsStatesStorage.CleanStorage();
            latestLocalPlayerPlugin = null;
        }
    }
}
