using System.Windows.Controls;
using Capture;
using CytaRo.TabCapture.Video.ViewModel;

namespace CytaRo
{
	/// <summary>
	/// The video capture tab's view: the recording list (tabNormalRecording) and the source choice (tabChooseSource),
	/// switched by the video model's submode, the queue (listQueuedItems), and the panels over the video-side view models
	/// (CaptureVideoBaseViewModel), switched by the model's active panel.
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
			listQueuedItems.SetDataModel(model);

			var baseViewModel = new CaptureVideoBaseViewModel(model);
			tabChooseSource.SetDataModel(model, baseViewModel.SelectedBrowsers);

			// The recordings, preview, drag-and-drop and footer panels take it as their DataContext.
			DataContext = baseViewModel;

			// After the recordings panel has set the toolbar's settings commands, which its menu binds.
			toolBarControl.InitCaptureVideoToolBarControl(baseViewModel.ToolBarViewModel, recordingsControl.UpdateCommandMenu);
		}

		/// <summary>
		/// A drag entering the view raises the drag-and-drop panel above the panels that cover it, so
		/// the panel receives the drag and the drop.
		/// </summary>
		private void UserControl_PreviewDragEnter(object sender, System.Windows.DragEventArgs e)
		{
			dragAndDropPanel.OnExternalDragEnter(sender, e);
		}
	}
}
