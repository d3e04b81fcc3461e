/*
 * Declares a user control whose only addition to its markup is a bindable PanelPlace property
 * saying where the recording control panel sits, with TopRight as the default.
 */
using TormeraCapture.Shared.InternalRecording;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InternalRecording
{
    /// <summary>
    /// Interaction logic for InternalRecordingControlPanel.xaml
    /// </summary>
    public partial class InternalRecordingControlPanel : UserControl
    {
        /// <summary>
        /// Registered with the name "PanelPlace" so that XAML bindings and styles can target it; a
        /// control that never sets it reads InternalRecordingPanelPlace.TopRight.
        /// </summary>
        public static readonly DependencyProperty PanelPlaceProperty = DependencyProperty.Register("PanelPlace", typeof(InternalRecordingPanelPlace), typeof(InternalRecordingControlPanel),
            new UIPropertyMetadata(InternalRecordingPanelPlace.TopRight));

        public InternalRecordingPanelPlace PanelPlace
        {
            get { return (InternalRecordingPanelPlace)GetValue(PanelPlaceProperty); }
            set { SetValue(PanelPlaceProperty, value); }
        }
        public InternalRecordingControlPanel()
        {
            InitializeComponent();
        }
    }
}
