/*
 * Code-behind for a user control whose constructor only loads its markup; all behaviour lives in
 * that markup.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
	/// <summary>
	/// Interaction logic for RecordingExtensionControl.xaml
	/// </summary>
    public partial class RecordingExtensionControl : UserControl
    {
        public RecordingExtensionControl()
        {
            InitializeComponent();
        }
    }
}
