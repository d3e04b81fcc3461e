/*
 * UserControl base type that adds only a bool IsDetached dependency property, defaulting to false,
 * so derived controls and their XAML can bind to a detached state.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class PlayerUserControlWithDetachedState : UserControl
    {
        public static readonly DependencyProperty IsDetachedProperty =
            DependencyProperty.Register("IsDetached", typeof(bool), typeof(PlayerUserControlWithDetachedState),
            new FrameworkPropertyMetadata(false));

        public bool IsDetached
        {
            get { return (bool)GetValue(IsDetachedProperty); }
            set { SetValue(IsDetachedProperty, value); }
        }
    }
}
