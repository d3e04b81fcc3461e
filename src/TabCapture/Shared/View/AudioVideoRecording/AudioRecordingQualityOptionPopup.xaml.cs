/*
 * Routes list picks to the base-class handler typed as RecordingQualityProfile. A pick applies
 * only when DataContext is a RecordingOptionViewer of RecordingQualityProfile.
 */
using System.Windows;
using System.Windows.Controls;
using Capture;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class AudioRecordingQualityOptionPopup: RecordingOptionPopup
    {
        public AudioRecordingQualityOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<RecordingQualityProfile>(sender, e);
        }
    }
}
