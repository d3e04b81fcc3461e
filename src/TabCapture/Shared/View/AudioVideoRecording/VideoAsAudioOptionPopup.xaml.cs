/*
 * Routes list picks to the base-class handler typed as bool. A pick applies only when DataContext
 * is a RecordingOptionViewer of bool.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoAsAudioOptionPopup: RecordingOptionPopup
    {
        public VideoAsAudioOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<bool>(sender, e);
        }
    }
}
