/*
 * Routes list picks to the base-class handler typed as ContentRetrievingMode. With any other
 * DataContext than a RecordingOptionViewer of ContentRetrievingMode, a pick is ignored.
 */
using System.Windows;
using System.Windows.Controls;
using Capture;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class AudioRecordingRetrievingModeOptionPopup: RecordingOptionPopup
    {
        public AudioRecordingRetrievingModeOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<ContentRetrievingMode>(sender, e);
        }
    }
}
