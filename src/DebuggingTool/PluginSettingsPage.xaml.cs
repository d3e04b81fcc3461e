/*
 * Binds the page to a PluginSettingsVm built, at construction, from the full plugin list returned
 * by the plugin dialogs manager's bridge.
 */
using TormeraComponents.DebuggingTool;

namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// Interaction logic for PluginSettingsPage.xaml
    /// </summary>
    public partial class PluginSettingsPage
    {
        public PluginSettingsPage()
        {
            this.InitializeComponent();
            this.DataContext = new PluginSettingsVm(PluginDialogsManager.Instance.PluginsViewModel.BusinessLogicBridge.GetAllPluginsList());
        }
    }
}
