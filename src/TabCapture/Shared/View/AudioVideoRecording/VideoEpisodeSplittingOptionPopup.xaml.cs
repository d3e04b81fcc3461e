/*
 * Routes list picks to the base-class handler typed as bool. A pick is ignored unless DataContext
 * is a RecordingOptionViewer of bool.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoEpisodeSplittingOptionPopup: RecordingOptionPopup
    {
        public VideoEpisodeSplittingOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<bool>(sender, e);
        }
    }
}
