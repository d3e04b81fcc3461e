/*
 * Code-behind for a dialog body shown after a plugin initialised, with a check box that mirrors
 * and edits the plugin's IsAutoload flag. setDataModel stores the view model, sets the box from
 * the flag and then attaches handlers, so the initial assignment does not write back. On load, the
 * enclosing container's buttons are reset and its cancel content is cleared.
 */
using CytaRo.PluginDialogs.ViewModel;
using CytaRo.Plugins.ViewModel;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for InitialisingSucceedDialog.xaml
    /// </summary>
    public partial class InitialisingSucceedDialog : UserControl
    {
        private PluginDialogsViewModel pluginDialogsViewModel;

        public InitialisingSucceedDialog()
        {
            InitializeComponent();
        }

        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            this.pluginDialogsViewModel = pluginDialogsViewModel;
          
            autoloadCheckBox.IsChecked = pluginDialogsViewModel.Plugin.IsAutoload;
            autoloadCheckBox.Checked += (s, e) => CheckedChanged();
            autoloadCheckBox.Unchecked += (s, e) => CheckedChanged();
        }

        private void CheckedChanged()
        {
            if (pluginDialogsViewModel != null && pluginDialogsViewModel.Plugin != null)
            {
                // This is a direct mapping, unlike the disconnect dialog: checked means autoload
                // on, and a null IsChecked converts to false.
                pluginDialogsViewModel.Plugin.IsAutoload = Convert.ToBoolean(autoloadCheckBox.IsChecked);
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
                    senderDialogContainer.CancelContent = null;
                }
            }
        }
    }
}
