/*
 * Code-behind for a button control whose click opens the recording functionality popup through
 * RecordingFunctionalityPopup.ShowPopup; the control keeps no state of its own.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for ShowPluginsRecordingsButton.xaml
    /// </summary>
    public partial class ShowPluginsRecordingsButton : UserControlEx
    {
        public ShowPluginsRecordingsButton()
        {
            InitializeComponent();
        }

        private void buttonShowPluginsRecordings_Click(object sender, RoutedEventArgs e)
        {
            RecordingFunctionalityPopup.ShowPopup();
        }
    }
}
