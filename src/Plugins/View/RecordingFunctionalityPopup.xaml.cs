/*
 * A popup whose buttons, each bound to a PluginRecordingItem, show or close that recording's app
 * through the shared plugins view model; ShowPopup opens a new instance at the mouse pointer.
 */
using System.Windows;
using System.Windows.Controls;
using CytaRo.Plugins.Model;
using CytaRo.Plugins.ViewModel;

namespace CytaRo.Plugins.View
{
    public partial class RecordingFunctionalityPopup : BelsaTra.RSControls.WPFPopup
    {
        public static void ShowPopup()
        {
            RecordingFunctionalityPopup popup = new RecordingFunctionalityPopup();

            popup.PlacementTarget = Application.Current.MainWindow;
            popup.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
            // With StaysOpen false, WPF closes the popup when the user clicks outside it.
            popup.StaysOpen = false;
            popup.IsOpen = true;
        }

        public RecordingFunctionalityPopup()
        {
            InitializeComponent();
        }

        private void buttonShowActiveRecording_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn) {
                if (btn.DataContext is PluginRecordingItem item) {
                    // A visible app gets CLOSE_RECORDING_APP and a hidden one SHOW_RECORDING_APP,
                    // both addressed by plugin name and item id.
                    PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.ExecutePluginsCommand(item.PluginName, item.IsRecordingAppVisible ? PluginExecuteCommandType.CLOSE_RECORDING_APP : PluginExecuteCommandType.SHOW_RECORDING_APP, item.Id);
                }
            }
        }
    }
}
