/*
 * Declares a templated control whose appearance is left to its default style. It exposes whether
 * something is playing and whether to draw it small or normal; neither property has a change
 * callback here.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Common {
    public class PlayingAnimationControl : Control {
        public static readonly DependencyProperty IsPlayingProperty = DependencyProperty.Register(
            nameof(IsPlaying),
            typeof(bool),
            typeof(PlayingAnimationControl));
        /// <summary>
        /// Defaults to Small, the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty DisplayModeProperty = DependencyProperty.Register(
            nameof(DisplayMode),
            typeof(DisplayModes),
            typeof(PlayingAnimationControl));

        static PlayingAnimationControl() {
            // Makes WPF look up the default style keyed by this type instead of the one for
            // Control.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PlayingAnimationControl), new FrameworkPropertyMetadata(typeof(PlayingAnimationControl)));
        }

        public bool IsPlaying
        {
            get => (bool)GetValue(IsPlayingProperty);
            set => SetValue(IsPlayingProperty, value);
        }

        public DisplayModes DisplayMode
        {
            get => (DisplayModes)GetValue(DisplayModeProperty);
            set => SetValue(DisplayModeProperty, value);
        }

        public enum DisplayModes {
            Small,
            Normal
        }
    }
}
