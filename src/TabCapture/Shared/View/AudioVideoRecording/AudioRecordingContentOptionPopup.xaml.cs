/*
 * Routes list picks to the base-class handler typed as SoundContentType. A pick applies only when
 * DataContext is a RecordingOptionViewer of SoundContentType.
 */
using System.Windows;
using System.Windows.Controls;
using Capture;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class AudioRecordingContentOptionPopup: RecordingOptionPopup
    {
        public AudioRecordingContentOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<SoundContentType>(sender, e);
        }
    }
}
