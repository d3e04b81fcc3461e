/*
 * Code-behind that passes recording method and recording source selections from routed events on
 * to the VideoRecordingController held in DataContext. Nothing happens when the DataContext is not
 * a controller.
 */
using System.Windows.Controls;
using System.Windows;
using TormeraCapture.Shared.AudioVideoRecording.Model;
using TormeraCapture.Video.ViewModel.VideoRecording;

namespace CytaRo.TabCapture.Video.View.VideoRecording
{
    /// <summary>
    /// Interaction logic for VideoRecordingOptionsControl.xaml
    /// </summary>
    public partial class VideoRecordingOptionsControl : UserControl
    {
        public VideoRecordingOptionsControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The event's OriginalSource is taken as the selected SharedRecordingMethod; any other
        /// source is ignored.
        /// </summary>
        private void OnRecordingMethodChanged(object sender, RoutedEventArgs e)
        {
            VideoRecordingController recordingController = this.DataContext as VideoRecordingController;
            if (recordingController != null)
            {
                SharedRecordingMethod selectedMethod = e.OriginalSource as SharedRecordingMethod;
                if (selectedMethod != null)
                {
                    recordingController.RecordingMethodChanged(selectedMethod);
                }
            }
        }

        /// <summary>
        /// Works like the method handler, taking OriginalSource as the SharedRecordingSource passed
        /// to the controller.
        /// </summary>
        private void OnRecordingSourceChanged(object sender, RoutedEventArgs e)
        {
            VideoRecordingController recordingController = this.DataContext as VideoRecordingController;
            if (recordingController != null)
            {
                SharedRecordingSource source = e.OriginalSource as SharedRecordingSource;
                if (source != null)
                {
                    recordingController.RecordingSourceChanged(source);
                }
            }
        }
    }
}
