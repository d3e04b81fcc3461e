/*
 * Tracks a local player plugin's state for binding. PluginStateModel reads the plugin's name, id
 * and current state, then registers a LocalPlayerPluginStateListener that forwards each later
 * state change back into PluginState. If a callback and search plugin info with local-player
 * functionality are both set, the new state is also copied into that info, and the callback is
 * queued on the UI dispatcher when the plugin becomes connected or stops being connected. The
 * parameterless constructor gives a model with no plugin and no local functionality.
 */
using ManagedInterfaces;
using BelsaTra.Utils;
using System;

namespace CytaRo
{
    public class LocalPlayerPluginStateListener : ILocalPlayerPluginStateListener
    {
        /// <summary>
        /// Carries the name and id so a handler can tell which plugin changed.
        /// </summary>
        public delegate void PluginStateChanged(EnumPluginState state, string pluginName, uint pluginId);

        public event PluginStateChanged OnPluginStateChanged;

        private string pluginName = string.Empty;
        private uint pluginId = 0;

        public LocalPlayerPluginStateListener(string pluginName, uint pluginId)
        {
            this.pluginName = pluginName;
            this.pluginId = pluginId;
        }

        /// <summary>
        /// Forwards each state reported by the plugin, together with the name and id stored at
        /// construction.
        /// </summary>
        public void OnStateChanged(EnumPluginState state)
        {
            OnPluginStateChanged?.Invoke(state, pluginName, pluginId);
        }
    }

    public class PluginStateModel : BindableObject
    {
        private EnumPluginState pluginState;
        private bool hasLocalFunctionality = false;

        private ILocalPlayerPluginManaged managedPlugin = null;
        private string pluginName = string.Empty;
        private uint pluginId = 0;

        private Action pluginStateChangedAction = null;
        private SearchMusic.SearchPluginInfo searchPluginInfo = null;

        public PluginStateModel(ILocalPlayerPluginManaged pluginManaged)
        {
            ManagedPlugin = pluginManaged;
            PluginName = pluginManaged.GetName();
            PluginId = pluginManaged.GetPluginId();
            // The current state is read before the listener is set, and later changes arrive
            // through the listener.
            PluginState = pluginManaged.GetCurrentState();

            LocalPlayerPluginStateListener listener = new LocalPlayerPluginStateListener(pluginManaged.GetName(), pluginManaged.GetPluginId());
            listener.OnPluginStateChanged += Listener_OnPluginStateChanged;
            pluginManaged.SetListener(listener);

            HasLocalFunctionality = true;
        }

        /// <summary>
        /// No plugin or listener is attached, so name, id and state keep their defaults.
        /// </summary>
        public PluginStateModel() { HasLocalFunctionality = false; }

        public bool HasLocalFunctionality
        {
            get { return hasLocalFunctionality; }
            private set { SetAndNotify(ref hasLocalFunctionality, value, nameof(HasLocalFunctionality)); }
        }

        public void SetPluginStateChangedAction(Action pluginStateChangedAction)
        {
            this.pluginStateChangedAction = pluginStateChangedAction;
        }

        public void SetSearchPluginInfo(SearchMusic.SearchPluginInfo searchPluginInfo)
        {
            this.searchPluginInfo = searchPluginInfo;
        }

        public ILocalPlayerPluginManaged ManagedPlugin
        {
            get { return managedPlugin; }
            private set { SetAndNotify(ref managedPlugin, value, nameof(ManagedPlugin)); }
        }

        public EnumPluginState PluginState
        {
            get { return pluginState; }
            private set
            {
                SetAndNotify(ref pluginState, value, nameof(PluginState));
            }
        }

        public string PluginName
        {
            get { return pluginName; }
            private set { SetAndNotify(ref pluginName, value, nameof(PluginName)); }
        }
        
        public uint PluginId
        {
            get { return pluginId; }
            private set { SetAndNotify(ref pluginId, value, nameof(PluginId)); }
        }

        private void Listener_OnPluginStateChanged(EnumPluginState newState, string pluginName, uint pluginId)
        {
            // Kept to detect a plugin that leaves the connected state.
            var oldPluginState = PluginState;

            PluginState = newState;

            // All three must be set; otherwise only PluginState changes.
            if (pluginStateChangedAction != null && searchPluginInfo != null && searchPluginInfo.HasLocalPlayerFunctionality)
            {
                searchPluginInfo.LocalPlayerFunctionalityState = newState;

                // Example: other to CONNECTED fires, CONNECTED to other fires, CONNECTED to
                // CONNECTED also fires, while one non-connected state to another does not.
                if (newState == EnumPluginState.PLUGIN_STATE_CONNECTED || (oldPluginState == EnumPluginState.PLUGIN_STATE_CONNECTED && newState != EnumPluginState.PLUGIN_STATE_CONNECTED))
                {
                    // The callback is queued to run later on the UI dispatcher rather than called
                    // inline.
                    UIDispatcher.BeginInvoke(pluginStateChangedAction);
                }
            }
        }
    }
}
