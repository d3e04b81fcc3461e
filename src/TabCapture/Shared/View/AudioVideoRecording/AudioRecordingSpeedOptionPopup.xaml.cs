using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Shared.CaptureOperations;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    /// <summary>
    /// Popup that applies a chosen TormeraRecordingSpeed through the shared selection handling in
    /// the base class.
    /// </summary>
    public partial class AudioRecordingSpeedOptionPopup: RecordingOptionPopup
    {
        public AudioRecordingSpeedOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<TormeraRecordingSpeed>(sender, e);
        }
    }
}
