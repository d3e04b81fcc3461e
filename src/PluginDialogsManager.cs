using CytaRo.PluginDialogs.ViewModel;
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace CytaRo
{
    /// <summary>
    /// This is a process-wide singleton holding one shared PluginsViewModel.
    /// </summary>
    public sealed class PluginDialogsManager
    {
        private PluginsViewModel pluginsViewModel = new PluginsViewModel();

        public static PluginDialogsManager Instance { get; } = new PluginDialogsManager();

        private PluginDialogsManager() { }

        public PluginsViewModel GetPluginsViewModel()
        {
            return pluginsViewModel;
        }

        public PluginsViewModel PluginsViewModel => pluginsViewModel;

        /// <summary>
        /// ShowDialog blocks until the dialog closes, so the view model is disposed only after
        /// that. Each call creates its own container and view model. Application.Current must exist
        /// to set the owner.
        /// </summary>
        public void ShowPluginDialogsContainer(ILocalPlayerPluginManaged plugin, bool isConnectDialog)
        {
            PluginDialogsContainer pluginDialogsContainer = new PluginDialogsContainer();
            PluginDialogsViewModel pluginDialogsViewModel = new PluginDialogsViewModel(pluginDialogsContainer, plugin, isConnectDialog);
            pluginDialogsContainer.SetDataModel(pluginDialogsViewModel);

            pluginDialogsContainer.Owner = Application.Current.MainWindow;
            pluginDialogsContainer.ShowDialog();
            pluginDialogsViewModel.Dispose();
        }

        /// <summary>
        /// Opens the options popup of a local plugin under placementTarget; the flags choose
        /// whether its auto-connect switch and its connect/disconnect button are shown.
        /// </summary>
        public void ShowPluginOptionsPopup(ILocalPlayerPluginManaged plugin, FrameworkElement placementTarget, bool showAutoConnect = true, bool showConnectOrDisconnect = true)
        {
            if (plugin != null)
            {
                ShowPluginRecordingOptionsPopup(new PluginRecordingOptions(plugin), placementTarget, showAutoConnect, showConnectOrDisconnect);
            }
        }

        public void ShowPluginRecordingOptionsPopup(PluginRecordingOptions options, FrameworkElement placementTarget, bool showAutoConnect = true, bool showConnectOrDisconnect = true)
        {
            var popup = new PluginOptionsPopup(options)
            {
                ShowAutoConnect = showAutoConnect,
                ShowConnectOrDisconnect = showConnectOrDisconnect,
                PlacementTarget = placementTarget,
                Placement = PlacementMode.Bottom,
                StaysOpen = false,
            };
            popup.IsOpen = true;
        }

        /// <summary>
        /// Connects or disconnects a local plugin: through the connect or disconnect dialogs when
        /// showDialogs is set, else directly in connectMode. A plugin that is connected afterwards
        /// keeps isAutoload as its auto-connect setting; the plugin's configuration is saved. A
        /// plugin already in the wanted state is left alone.
        /// </summary>
        public void ChangePluginConnectionState(ILocalPlayerPluginManaged plugin, bool shouldBeConnected, bool isAutoload = false, EnumPluginConnectMode connectMode = default, bool showDialogs = true)
        {
            if (plugin == null || plugin.IsConnected == shouldBeConnected)
            {
                return;
            }

            if (showDialogs)
            {
                ShowPluginDialogsContainer(plugin, shouldBeConnected);
            }
            else if (shouldBeConnected)
            {
                plugin.Connect(connectMode);
            }
            else
            {
                plugin.Disconnect();
            }

            if (shouldBeConnected && plugin.IsConnected)
            {
                plugin.IsAutoload = isAutoload;
            }
            pluginsViewModel.BusinessLogicBridge.SavePluginConfig(plugin.GetPluginId());
        }
    }
}
