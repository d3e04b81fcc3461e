/*
 * WPF user control whose constructor only builds the content declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo {
    /// <summary>
    /// Interaktionslogik für MiniplayerPlayControlsFrame.xaml
    /// </summary>
    public partial class MiniplayerPlayControlsFrame : UserControl {
        public MiniplayerPlayControlsFrame() {
            // Without this generated call, none of the XAML-declared child elements would exist.
            InitializeComponent();
        }
    }
}
