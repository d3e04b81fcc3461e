using CytaRo.PluginDialogs.ViewModel;
using ManagedInterfaces;
using System.Windows;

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
    }
}
