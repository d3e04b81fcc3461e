using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
	/// <summary>
	/// Interaction logic for RecordingExtensionsControl.xaml
	/// </summary>
	public partial class RecordingExtensionsControl : UserControl
	{
		/// <summary>
		/// Only loads the markup; all content comes from there.
		/// </summary>
		public RecordingExtensionsControl()
		{
			InitializeComponent();
		}
	}
}
