using ImproveFiles.Preview;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.AudioImprover
{
    /// <summary>
    /// Converts a 0–1 fraction to a whole-number percentage and back. For example, 0.456 becomes
    /// 45, because the cast truncates, and 45 becomes 0.45. Out-of-range values are clamped.
    /// </summary>
    public class FractionToPercentageConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (int)(System.Math.Min(System.Math.Max(GenUtils.ObjectToDouble(value), 0), 1) * 100);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Math.Min(System.Math.Max(GenUtils.ObjectToDouble(value), 0), 100) / 100;
        }
    }

    public partial class PlayControl : UserControl
    {
        public PlayControl()
        {
            InitializeComponent();
        }

        // Player Controller for Playback
        public static readonly DependencyProperty PlayerControllerProperty =
            CreateProperty<IPlayerController>(nameof(PlayerController));

        public IPlayerController PlayerController
        {
            get => (IPlayerController)GetValue(PlayerControllerProperty);
            set => SetValue(PlayerControllerProperty, value);
        }

        // Dependency Property for Volume
        public static readonly DependencyProperty VolumeProperty =
            CreateProperty<int>(nameof(Volume), 50);

        public int Volume
        {
            get => (int)GetValue(VolumeProperty);
            set => SetValue(VolumeProperty, value);
        }

        // Dependency Property for IsMuted
        public static readonly DependencyProperty IsMutedProperty =
            CreateProperty<bool>(nameof(IsMuted), false);

        public bool IsMuted
        {
            get => (bool)GetValue(IsMutedProperty);
            set => SetValue(IsMutedProperty, value);
        }

        /// <summary>
        /// Every property made here shares the same callback, so any change pushes both volume and
        /// mute to the controller.
        /// </summary>
        private static DependencyProperty CreateProperty<T>(string name, T defaultValue = default) =>
            DependencyProperty.Register(
                name,
                typeof(T), typeof(PlayControl),
                new PropertyMetadata(defaultValue, (d, e) =>
                {
                    (d as PlayControl).UpdatePlayerController();
                })
            );

        // Update the player controller when volume or mute status changes
        private void UpdatePlayerController()
        {
            if (PlayerController != null)
            {
                // The controller takes a 0–1 fraction, so 50 becomes 0.5.
                PlayerController.Volume = Volume * 0.01;
                PlayerController.IsMuted = IsMuted;
            }
        }

        // Pause playback when the control becomes invisible
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs only when visibility turns false and a controller is present.
            if (PlayerController != null && !(bool)e.NewValue)
            {
                PlayerController.Pause();
            }
        }
    }
}
