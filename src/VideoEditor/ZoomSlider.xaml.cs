/*
 * Code-behind for a zoom slider control. It exposes the tooltip texts for the minimum and maximum
 * zoom ends as bindable dependency properties and handles a reset action.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents.FileEditor;
using BelsaTra.RSControls;

namespace CytaRo.VideoEditor
{
    /// <summary>
    /// Interaction logic for ZoomSlider.xaml
    /// </summary>
    public partial class ZoomSlider : UserControl
    {
        public ZoomSlider()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so the value is null until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty MinZoomLevelToolTipProperty =
            DependencyProperty.Register(nameof(MinZoomLevelToolTip), typeof(string), typeof(ZoomSlider));
        public string MinZoomLevelToolTip
        {
            get { return (string)GetValue(MinZoomLevelToolTipProperty); }
            set { SetValue(MinZoomLevelToolTipProperty, value); }
        }

        public static readonly DependencyProperty MaxZoomLevelToolTipProperty =
            DependencyProperty.Register(nameof(MaxZoomLevelToolTip), typeof(string), typeof(ZoomSlider));
        public string MaxZoomLevelToolTip
        {
            get { return (string)GetValue(MaxZoomLevelToolTipProperty); }
            set { SetValue(MaxZoomLevelToolTipProperty, value); }
        }

        /// <summary>
        /// Resetting sets the timeline zoom to 0 only when the DataContext is a BaseEditorVm; with
        /// any other context the click does nothing.
        /// </summary>
        private void ResetZoom_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is BaseEditorVm editor)
            {
                editor.Timeline.ZoomValue = 0;
            }
        }
    }
}
