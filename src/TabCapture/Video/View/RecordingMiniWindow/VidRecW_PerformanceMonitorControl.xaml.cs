/*
 * Code-behind that only loads the control's XAML layout.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow
{
    /// <summary>
    /// Interaction logic for VideoRecordingPerformanceMonitorControl.xaml
    /// </summary>
    public partial class VideoRecordingPerformanceMonitorControl : UserControl
    {
        public VideoRecordingPerformanceMonitorControl()
        {

            this.InitializeComponent();
        }
    }
}
