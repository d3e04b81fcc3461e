/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Audio.View.InfoBox;

public partial class AudioInfoBoxControl : UserControl {
	public AudioInfoBoxControl() {
		InitializeComponent();
	}
}
