/*
 * Code-behind for a dialog body that asks whether to disconnect a plugin. For a plugin set to
 * autoload, it also offers a check box tied to the plugin's IsAutoload flag. setDataModel stores
 * the view model, fills the question text and hooks up the check box, so it has to run before the
 * user can interact. When loaded, the control makes the enclosing container's OK button a
 * Disconnect button with the DISCONNECT action.
 */
using CytaRo.Plugins.Model;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using BelsaTra.Utils;
using SharedInterfaces.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for DisconnectDialog.xaml
    /// </summary>
    public partial class DisconnectDialog : UserControl
    {
        private PluginDialogsViewModel pluginDialogsViewModel;

        public DisconnectDialog()
        {
            InitializeComponent();
        }

        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            this.pluginDialogsViewModel = pluginDialogsViewModel;

            dialogTextBlock.Text = pluginDialogsViewModel.Plugin.GetDialogText(EnumPluginTextKey.IDC_TXT_Disconnect_Dialog_Question, LanguageSupport.CurrentLanguage);

            // The box shows only when the plugin autoloads, and it starts checked, so a checked
            // box means "turn autoload off".
            autoloadCheckBox.Visibility = this.pluginDialogsViewModel.Plugin.IsAutoload ? Visibility.Visible : Visibility.Collapsed;
            autoloadCheckBox.IsChecked = !this.pluginDialogsViewModel.Plugin.IsAutoload;
            // IsChecked is set before these handlers are attached, so the initial value does not
            // write back to the plugin.
            autoloadCheckBox.Checked += (s, e) => CheckedChanged();
            autoloadCheckBox.Unchecked += (s, e) => CheckedChanged();
        }

        private void CheckedChanged()
        {
            if (pluginDialogsViewModel != null && pluginDialogsViewModel.Plugin != null)
            {
                // The value is inverted: checked writes IsAutoload false and unchecked writes
                // true, while a null IsChecked converts to false and so writes true.
                pluginDialogsViewModel.Plugin.IsAutoload = !Convert.ToBoolean(autoloadCheckBox.IsChecked);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement senderFrameworkElement)
            {
                PluginDialogsContainer senderDialogContainer = senderFrameworkElement.FindVisualAncestorByType<PluginDialogsContainer>();
                if (senderDialogContainer != null)
                {
                    senderDialogContainer.ResetButtons();

                    senderDialogContainer.OkContent = senderDialogContainer.FindResource("PluginDialogs_Button_Disconnect");
                    senderDialogContainer.OkAction = PluginDialogAction.DISCONNECT;
                }
            }
        }
    }
}
