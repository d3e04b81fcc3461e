/*
 * Code-behind for a user control whose constructor only loads its markup; it holds no state or
 * logic.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
	/// <summary>
	/// Interaction logic for RecordingBrowsersControl.xaml
	/// </summary>
	public partial class RecordingBrowsersControl : UserControl
    {
        public RecordingBrowsersControl()
        {
            InitializeComponent();
        }
    }
}
