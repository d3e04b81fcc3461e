/*
 * Backs a user control with one WPF dependency property, HorizontalLayoutOrientation, exposed
 * through a plain CLR wrapper so markup can bind or style it.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    /// <summary>
    /// Interaction logic for MonitorVolumeControl.xaml
    /// </summary>
    public partial class MonitorVolumeControl : UserControl
    {
        /// <summary>
        /// Registered with a UIPropertyMetadata default of true, so an instance that never sets it
        /// reports horizontal layout.
        /// </summary>
        public static readonly DependencyProperty HorizontalLayoutOrientationProperty = DependencyProperty
            .Register("HorizontalLayoutOrientation", typeof(bool), typeof(MonitorVolumeControl), new UIPropertyMetadata(true));

        public bool HorizontalLayoutOrientation
        {
            get => (bool)GetValue(HorizontalLayoutOrientationProperty);
            set => SetValue(HorizontalLayoutOrientationProperty, value);
        }

        public MonitorVolumeControl()
        {
            InitializeComponent();
        }
    }
}
