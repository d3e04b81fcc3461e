/*
 * Click handlers for the plugin configuration view. The options button and the connect checkbox
 * read their plugin from the clicked element's DataContext and pass it to
 * PluginDialogsManager.Instance. Both options links open the plugins page of the settings dialog.
 */
using TormeraComponents;
using ManagedInterfaces;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for MultiPluginsConfigUserControl.xaml
    /// </summary>
    public partial class MultiPluginsConfigUserControl : UserControl
    {
        public MultiPluginsConfigUserControl()
        {
            InitializeComponent();
        }

        private void pluginOptionsButton_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button also serves as the anchor for the options popup.
            PluginDialogsManager.Instance.ShowPluginOptionsPopup((sender as Button).DataContext as ILocalPlayerPluginManaged, sender as Button);
        }

		private void activateMorePluginsInOptionButton_Click(object sender, RoutedEventArgs e)
		{
			TormeraOptionsDialogHelper.openSettingsTab(OptionsPageTypes.plugins);
		}

		private void connectOrDisconnectButton_Click(object sender, RoutedEventArgs e)
		{
			// A DataContext that is not a local-player plugin gives null here and the click is
			// ignored. The requested state is the opposite of IsConnected at click time.
			ILocalPlayerPluginManaged plugin = (sender as CheckBox).DataContext as ILocalPlayerPluginManaged;
			if (plugin != null)
			{
				PluginDialogsManager.Instance.ChangePluginConnectionState(plugin, !plugin.IsConnected);
			}
		}

		private void optionsHyperlink_Click(object sender, RoutedEventArgs e)
		{
			TormeraOptionsDialogHelper.openSettingsTab(OptionsPageTypes.plugins);
		}
	}
}
