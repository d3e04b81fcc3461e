/*
 * Code-behind for the footer toolbar, whose start and stop buttons drive the queued recording of
 * the view model taken from DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View
{
    /// <summary>
    /// Interaction logic for CaptureVideoFooterToolbar.xaml
    /// </summary>
    public partial class CaptureVideoFooterToolbar : UserControl
    {
        ViewModel.CaptureVideoBaseViewModel baseViewModel = null;

        public CaptureVideoFooterToolbar()
        {
            InitializeComponent();
        }

        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null DataContext keeps the previous view model, while a DataContext of another
            // type leaves baseViewModel null.
            if (this.DataContext != null)
            {
                this.baseViewModel = this.DataContext as ViewModel.CaptureVideoBaseViewModel;
            }
        }

        private void buttonStart_Click(object sender, RoutedEventArgs e)
        {
            var sessionInfo = baseViewModel.VideoQueuedRecording.GetTargetSessionInfo();
            // Recording starts only when the queue names a target session; with none, the click
            // does nothing.
            if (sessionInfo != null)
            {
                baseViewModel.VideoRecording.StartRecordingOperation(sessionInfo, false, string.Empty);
            }
        }

        private void buttonStop_Click(object sender, RoutedEventArgs e)
        {
            baseViewModel.VideoQueuedRecording.Stop();
        }
    }
}
