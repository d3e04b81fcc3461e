/*
 * Routes list picks to the base-class handler typed as string. A pick applies only when
 * DataContext is a RecordingOptionViewer of string; otherwise it is ignored.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Video.Model.VideoRecording;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoOutputEncodingOptionPopup: RecordingOptionPopup
    {
        public VideoOutputEncodingOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<string>(sender, e);
        }
    }
}
