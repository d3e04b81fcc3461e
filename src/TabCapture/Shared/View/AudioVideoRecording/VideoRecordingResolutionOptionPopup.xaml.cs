/*
 * Routes list picks to the base-class handler typed as RecordingResolution. A pick applies only
 * when DataContext is a RecordingOptionViewer of RecordingResolution.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoRecordingResolutionOptionPopup: RecordingOptionPopup
    {
        public VideoRecordingResolutionOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<TormeraCapture.Video.Model.VideoRecording.RecordingResolution>(sender, e);
        }
    }
}
