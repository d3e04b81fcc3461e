using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InternalRecording;

/// <summary>
/// ParallelRecordingControlPanel.xaml 的 Code Behind
/// </summary>
public partial class ParallelRecordingControlPanel : UserControl
{
	public ParallelRecordingControlPanel()
	{
		// This code-behind adds nothing beyond loading the XAML.
		InitializeComponent();
	}
}
