/*
 * Routes list picks to the base-class handler typed as RecordingResolution, the same type the
 * resolution popup uses. A pick applies only when DataContext is a RecordingOptionViewer of
 * RecordingResolution.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Video.Model.VideoRecording;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoResolutionLimiterOptionPopup: RecordingOptionPopup
    {
        public VideoResolutionLimiterOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<TormeraCapture.Video.Model.VideoRecording.RecordingResolution>(sender, e);
        }
    }
}
