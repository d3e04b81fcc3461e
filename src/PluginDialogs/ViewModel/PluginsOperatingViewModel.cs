/*
 * Checks, connects or disconnects a local plugin found by name through the bridge.
 * SetBusinessLogicBridge must come before any other call. Names the bridge can't find give false
 * or do nothing.
 */
using ManagedInterfaces;

namespace CytaRo.PluginDialogs.ViewModel
{
    public class PluginsOperatingViewModel
    {
        public delegate void DisconnectActionСompleted();
        public event DisconnectActionСompleted OnDisconnectActionСompleted;

        public delegate void ConnectedActionСompleted();
        public event ConnectedActionСompleted OnConnectedActionСompleted;

        PluginsBusinessLogicBridge businessLogicBridge = null;
        public PluginsOperatingViewModel()
        {
        }

        public void SetBusinessLogicBridge(PluginsBusinessLogicBridge businessLogicBridge)
        {
            this.businessLogicBridge = businessLogicBridge;
        }

        /// <summary>
        /// Only PS_RUNNING counts as connected, so a plugin that is still starting reports false.
        /// </summary>
        public bool IsPluginConnected(string pluginName)
        {
            PluginStateModel state = businessLogicBridge.GetPluginByName(pluginName);
            if (state != null && state.PluginState == EnumPluginState.PS_RUNNING)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Any state other than running, including starting or stopping, leads to a Connect call.
        /// </summary>
        public void TemporarilyConnectPlugin(string pluginName)
        {
            PluginStateModel state = businessLogicBridge.GetPluginByName(pluginName);
            if (state != null && state.PluginState != EnumPluginState.PS_RUNNING)
            {
                state.ManagedPlugin.Connect();
            }
        }

        /// <summary>
        /// Disconnect is only requested for a running plugin; other states are left alone.
        /// </summary>
        public void TemporarilyDisconnectPlugin(string pluginName)
        {
            PluginStateModel state = businessLogicBridge.GetPluginByName(pluginName);
            if (state != null && state.PluginState == EnumPluginState.PS_RUNNING)
            {
                state.ManagedPlugin.Disconnect();
            }
        }
    }
}
