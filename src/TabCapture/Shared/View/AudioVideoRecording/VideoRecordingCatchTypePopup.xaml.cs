/*
 * Routes list picks to the base-class handler typed as CatchVideoType. A pick applies only when
 * DataContext is a RecordingOptionViewer of CatchVideoType; otherwise nothing happens.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Video.Model.VideoRecording;
using Capture;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoRecordingCatchTypePopup : RecordingOptionPopup
    {
        public VideoRecordingCatchTypePopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<CatchVideoType>(sender, e);
        }
    }
}
