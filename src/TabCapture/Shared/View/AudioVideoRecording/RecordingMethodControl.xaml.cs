/*
 * WPF code-behind for a user control whose content comes from its paired XAML markup.
 */
namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording {
    /// <summary>
    /// RecordingMethodControl
    /// </summary>
    public partial class RecordingMethodControl : System.Windows.Controls.UserControl {

        public RecordingMethodControl() {
            // Builds the XAML-defined content; named child elements are null until this call
            // returns.
            InitializeComponent();
        }
    }
}
