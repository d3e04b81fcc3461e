/*
 * Routes list picks to the base-class handler typed as Capture.AdsCapability. A pick applies only
 * with a matching RecordingOptionViewer as DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoAdsModeOptionPopup: RecordingOptionPopup
    {
        public VideoAdsModeOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<Capture.AdsCapability>(sender, e);
        }
    }
}
