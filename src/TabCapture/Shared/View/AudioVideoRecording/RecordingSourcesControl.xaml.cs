namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording {
    /// <summary>
    /// The recording sources surface of the video recording options.
    /// </summary>
    public partial class RecordingSourcesControl : System.Windows.Controls.UserControl {

        public RecordingSourcesControl() {
            InitializeComponent();
        }
    }
}
