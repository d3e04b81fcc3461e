/*
 * Code-behind for the player overlay control; its constructor only loads the XAML content.
 */
using CytaRo.VideoEditor;
using BelsaTra.RSControls;
using System.Windows.Controls;

namespace CytaRo.Vlc
{
    public partial class PlayerOverlay : UserControl
    {
        public PlayerOverlay()
        {
            InitializeComponent();
        }
    }
}
