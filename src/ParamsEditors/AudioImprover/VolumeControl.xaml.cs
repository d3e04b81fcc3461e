/*
 * Volume and mute control whose two dependency properties bind two-way by default. A binding to
 * Volume or IsMuted therefore writes user changes back to the source without needing Mode=TwoWay.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.AudioImprover
{
    /// <summary>
    /// Interaction logic for VolumeControl.xaml
    /// </summary>
    public partial class VolumeControl : UserControl
    {
        public VolumeControl()
        {
            InitializeComponent();
        }

        // Dependency Property for Volume
        public static readonly DependencyProperty VolumeProperty =
            DependencyProperty.Register(
                nameof(Volume),
                typeof(int),
                typeof(VolumeControl),
                new FrameworkPropertyMetadata(
                    50, // Default value
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Plain int with no range enforced here; the default of 50 comes from the metadata above.
        /// </summary>
        public int Volume
        {
            get => (int)GetValue(VolumeProperty);
            set => SetValue(VolumeProperty, value);
        }

        // Dependency Property for IsMuted
        public static readonly DependencyProperty IsMutedProperty =
            DependencyProperty.Register(
                nameof(IsMuted),
                typeof(bool),
                typeof(VolumeControl),
                new FrameworkPropertyMetadata(
                    false, // Default value
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool IsMuted
        {
            get => (bool)GetValue(IsMutedProperty);
            set => SetValue(IsMutedProperty, value);
        }
    }
}
