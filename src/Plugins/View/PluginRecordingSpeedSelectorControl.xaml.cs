using CytaRo.Plugins.Model;
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for PluginRecordingSpeedSelectorControl.xaml
    /// </summary>
    public partial class PluginRecordingSpeedSelectorControl : UserControl
    {
        public PluginRecordingSpeedSelectorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the recording speed selection dialog for the local player plugin.
        /// </summary>
        private void OpenOptions_Button_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when the DataContext is not a local player plugin. ShowDialog blocks
            // until the dialog is closed.
            var model = this.DataContext as ILocalPlayerPluginManaged;

            if (model != null)
            {
                PluginSpeedSelectionDialog pluginSpeedSelectionDialog = new PluginSpeedSelectionDialog(model);
                pluginSpeedSelectionDialog.ShowDialog();
            }
        }
    }
}
