/*
 * Code-behind for a play button. A click first raises the control's own Click event for
 * subscribers, then asks PlayerControlCommands to play the current display item.
 */
using TormeraComponents;
using GlobalPlayer;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Interaction logic for PlayButton.xaml
    /// </summary>
    public partial class PlayButton : UserControl
    {
        public PlayButton()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Click?.Invoke(this, EventArgs.Empty);
            PlayerControlCommands.PlayCurrentDisplayItem();
        }

        public event EventHandler? Click;
    }
}
