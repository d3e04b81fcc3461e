/*
 * Routes list picks to the base-class handler typed as RecordingSoundTypeOption. A pick applies
 * only when DataContext is a RecordingOptionViewer of RecordingSoundTypeOption; any other
 * DataContext is ignored.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Shared.AudioVideoRecording.Model;
using TormeraCapture.Video.Model.VideoRecording;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoSoundModeOptionPopup: RecordingOptionPopup
    {
        public VideoSoundModeOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<RecordingSoundTypeOption>(sender, e);
        }
    }
}
