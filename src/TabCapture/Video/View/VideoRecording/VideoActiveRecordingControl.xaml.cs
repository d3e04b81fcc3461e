/*
 * Code-behind that only loads the XAML content of the active recording control; it holds no logic
 * of its own.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.VideoRecording
{
    /// <summary>
    /// Interaction logic for VideoActiveRecordingControl.xaml
    /// </summary>
    public partial class VideoActiveRecordingControl : UserControl
    {
        public VideoActiveRecordingControl()
        {
            this.InitializeComponent();
        }
    }
}
