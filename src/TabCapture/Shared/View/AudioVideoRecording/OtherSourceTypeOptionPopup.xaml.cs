/*
 * Routes list picks to the base-class handler typed as OtherVideoRecordingType. A pick applies
 * only when DataContext is a RecordingOptionViewer of OtherVideoRecordingType.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Video.Model.VideoRecording;
using Capture;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class OtherSourceTypeOptionPopup : RecordingOptionPopup
    {
        public OtherSourceTypeOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<OtherVideoRecordingType>(sender, e);
        }
    }
}
