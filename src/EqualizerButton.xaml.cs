/*
 * Code-behind for a button whose click opens the equalizer window, passing the window that hosts
 * this button.
 */
using System.Windows;

namespace CytaRo
{
    public partial class EqualizerButton
    {
        public EqualizerButton()
        {
            InitializeComponent();
        }

        private void buttonEqualizer_Click(object sender, RoutedEventArgs e)
        {
            EqualizerWindow.showEqualizer(Window.GetWindow(this));
        }
    }
}
