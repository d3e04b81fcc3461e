/*
 * Routes list picks to the base-class handler typed as the video Speed type. A pick applies only
 * when DataContext is a RecordingOptionViewer of Speed.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoRecordingSpeedOptionPopup: RecordingOptionPopup
    {
        public VideoRecordingSpeedOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<TormeraCapture.Video.Model.VideoRecording.Speed>(sender, e);
        }
    }
}
