/*
 * Hosts a plugin info box whose DataContext is a PluginInfoBoxController, and asks that controller
 * to change its recording option when a capture mode is selected for an IPluginManaged item.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for PluginInfoBoxControl.xaml
    /// </summary>
    public partial class PluginInfoBoxControl : UserControl
    {
        public PluginInfoBoxControl()
        {
            InitializeComponent();
        }

        private void ContentRetrievingModeSelectorControl_CaptureModeSelected(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as TormeraCapture.Plugins.InfoBox.PluginInfoBoxController;

            if (dataContext != null && (sender as FrameworkElement).DataContext is ManagedInterfaces.IPluginManaged)
            {
                dataContext.ChangeRecordingOption();
            }
        }
    }
}
