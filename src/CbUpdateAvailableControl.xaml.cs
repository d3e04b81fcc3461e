/*
 * Stops the notifier, then applies the pending update held by the data context, whichever of the
 * audio or video capture model types it is.
 */
using TormeraComponents;
using Capture;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// Interaction logic for CbUpdateAvailableControl.xaml
    public partial class CbUpdateAvailableControl : UserControl
    {
        public CbUpdateAvailableControl()
        {
            InitializeComponent();
        }

        private void RestartTormera_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            TormeraNotifier.Instance.StopTormeraNotifier();

            // A context of neither type only stops the notifier; a null CbUpdate is skipped.
            if (this.DataContext is ICaptureAudioDataModel)
                (this.DataContext as ICaptureAudioDataModel).CbUpdate?.Apply();
            else if (this.DataContext is ICaptureVideoDataModel)
                (this.DataContext as ICaptureVideoDataModel).CbUpdate?.Apply();
        }
    }
}
