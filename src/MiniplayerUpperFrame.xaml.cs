/*
 * Code-behind for a user control; its constructor only builds the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class MiniplayerUpperFrame : UserControl
    {
        public MiniplayerUpperFrame()
        {
            InitializeComponent();
        }
    }
}
