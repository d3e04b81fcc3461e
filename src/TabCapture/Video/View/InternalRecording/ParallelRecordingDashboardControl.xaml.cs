using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InternalRecording;

/// <summary>
/// ParallelRecordingDashboardControl.xaml 的 Code Behind
/// </summary>
public partial class ParallelRecordingDashboardControl : UserControl
{
	public ParallelRecordingDashboardControl()
	{
		// Only loads the XAML layout; no code-behind logic is added.
		InitializeComponent();
	}
}
