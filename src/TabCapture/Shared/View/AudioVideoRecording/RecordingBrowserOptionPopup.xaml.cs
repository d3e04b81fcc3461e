/*
 * Routes list picks to the base-class handler typed as CompatibleBrowser. A pick is ignored unless
 * DataContext is a RecordingOptionViewer of CompatibleBrowser.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Shared.Browsers;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class RecordingBrowserOptionPopup
        : RecordingOptionPopup
    {
        public RecordingBrowserOptionPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<CompatibleBrowser>(sender, e);
        }
    }
}
