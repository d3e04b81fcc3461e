/*
 * WPF button subclass that adds an alternate image for a detached state. When IsDetached turns
 * true, the change callback copies ImageSource_Detached into the base button's ImageSource.
 * Turning it back to false leaves ImageSource as it is, and changing ImageSource_Detached while
 * the button is already detached does not update the shown image, because only IsDetached has a
 * callback.
 */
using System.Windows;
using System.Windows.Media;
using BelsaTra.RSControls;

namespace CytaRo
{
    public class PlayerButtonWithDetachedState : WPFButton
    {
        public static readonly DependencyProperty ImageSource_DetachedProperty = DependencyProperty.Register(
           "ImageSource_Detached", typeof(ImageSource), typeof(PlayerButtonWithDetachedState));

        /// <summary>
        /// Defaults to false. WPF runs OnIsDetachedChanged only when the effective value actually
        /// changes, so setting true twice applies the image once.
        /// </summary>
        public static readonly DependencyProperty IsDetachedProperty =
            DependencyProperty.Register("IsDetached", typeof(bool), typeof(PlayerButtonWithDetachedState),
            new UIPropertyMetadata(false, OnIsDetachedChanged));

        public ImageSource ImageSource_Detached
        {
            get { return (ImageSource)GetValue(ImageSource_DetachedProperty); }
            set { SetValue(ImageSource_DetachedProperty, value); }
        }

        public bool IsDetached
        {
            get { return (bool)GetValue(IsDetachedProperty); }
            set { SetValue(IsDetachedProperty, value); }
        }

        private static void OnIsDetachedChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs dependencyPropChangeArgs)
        {
            PlayerButtonWithDetachedState playerButtonWithDetachedState = dependencyObj as PlayerButtonWithDetachedState;

            // set 'detached' image only when the button becomes detached
            if (playerButtonWithDetachedState != null &&
                (bool)dependencyPropChangeArgs.NewValue)
            {
                // Replaces whatever image the inherited ImageSource held with the detached image,
                // which may be null if none was set.
                playerButtonWithDetachedState.ImageSource = playerButtonWithDetachedState.ImageSource_Detached;
            }
        }
    }
}
