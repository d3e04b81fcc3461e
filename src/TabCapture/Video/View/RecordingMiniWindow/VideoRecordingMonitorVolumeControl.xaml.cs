/*
 * Volume-monitor control whose only added state is the HorizontalLayoutOrientation dependency
 * property, which can be set or bound from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow
{
    /// <summary>
    /// Interaction logic for VideoRecordingMonitorVolumeControl.xaml
    /// </summary>
    public partial class VideoRecordingMonitorVolumeControl : UserControl
    {
        public VideoRecordingMonitorVolumeControl()
        {
            InitializeComponent();
        }

        public bool HorizontalLayoutOrientation
        {
            get { return (bool)GetValue(HorizontalLayoutOrientationProperty); }
            set { SetValue(HorizontalLayoutOrientationProperty, value); }
        }

        /// <summary>
        /// Registered with a default of true, so the property reads true unless it is set to false.
        /// </summary>
        public static readonly DependencyProperty HorizontalLayoutOrientationProperty =
            DependencyProperty.Register("HorizontalLayoutOrientation", typeof(bool), typeof(VideoRecordingMonitorVolumeControl), new UIPropertyMetadata(true));
    }
}
