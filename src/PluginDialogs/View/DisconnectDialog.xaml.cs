/*
 * Shows a plugin's disconnect prompt and lets the user switch off autoloading before
 * disconnecting. setDataModel loads the text, shows the autoload section only when the plugin
 * currently autoloads, and hooks up the checkbox events. Any change to the box, whether from a
 * click or from the text block, writes the inverse of its state to the plugin's IsAutoload.
 * Disconnect and Cancel forward their action to the view model, which setDataModel must supply
 * first.
 */
using CytaRo.Plugins.Model;
using System;
using CytaRo.PluginDialogs.ViewModel;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.PluginDialogs.View
{
    /// <summary>
    /// Interaction logic for DisconnectDialog.xaml
    /// </summary>
    public partial class DisconnectDialog : UserControl
    {
		PluginDialogsViewModel pluginDialogsViewModel;

		public DisconnectDialog()
        {
            InitializeComponent();
        }

        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            this.pluginDialogsViewModel = pluginDialogsViewModel;
            dialogTextBlock.Text = pluginDialogsViewModel.Plugin.GetDialogText(ManagedInterfaces.EnumPluginTextKey.CapturePlugin_disconnectSite_DialogText, LanguageSupport.CurrentLanguage);

            autoLoadInfoGrid.Visibility = pluginDialogsViewModel.Plugin.IsAutoload ? Visibility.Visible : Visibility.Collapsed;
            // A checked box means autoload is off, so the box starts as the inverse of IsAutoload.
            // It is set before the handlers are attached, so this first value is not written back
            // to the plugin.
            autoloadCheckBox.IsChecked = !pluginDialogsViewModel.Plugin.IsAutoload;

            autoloadCheckBox.Checked += autoloadCheckBox_Checked;
            autoloadCheckBox.Unchecked += autoloadCheckBox_Unchecked;
        }

        private void autoloadCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckedChanged();
        }

        private void autoloadCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckedChanged();
        }

        private void CheckedChanged()
        {
            if (pluginDialogsViewModel != null && pluginDialogsViewModel.Plugin != null)
            {
                // Convert.ToBoolean turns a null IsChecked into false, so an indeterminate box
                // sets IsAutoload to true.
                pluginDialogsViewModel.Plugin.IsAutoload = !Convert.ToBoolean(autoloadCheckBox.IsChecked);
            }
        }

        private void SetAutoLoadStateTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            autoloadCheckBox.IsChecked = !autoloadCheckBox.IsChecked;
            CheckedChanged();
        }

        private void disconnectButton_Click(object sender, RoutedEventArgs e)
        {
			pluginDialogsViewModel.HandleDialogsButtonClick(PluginDialogAction.DISCONNECT);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
			pluginDialogsViewModel.HandleDialogsButtonClick(PluginDialogAction.CANCEL);
        }
    }
}
