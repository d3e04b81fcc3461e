/*
 * Code-behind for a user control; its constructor only loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;


namespace CytaRo
{
    public partial class CaptureAudioSocketedFrame : UserControl
    {
        public CaptureAudioSocketedFrame()
        {
            InitializeComponent();
        }
    }
}
