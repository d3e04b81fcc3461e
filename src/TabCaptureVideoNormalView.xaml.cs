using System.Windows.Controls;
using Capture;

namespace CytaRo
{
	/// <summary>
	/// The video capture tab's view: the recording list (tabNormalRecording) over the capture data model.
	/// </summary>
	public partial class TabCaptureVideoNormalView : UserControl
	{
		public TabCaptureVideoNormalView()
		{
			InitializeComponent();
		}

		public void SetDataModel(ICaptureDataModel model)
		{
			tabNormalRecording.SetDataModel(model);
		}
	}
}
