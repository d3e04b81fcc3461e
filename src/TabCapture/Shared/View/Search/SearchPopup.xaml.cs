/*
 * Opens a popup that searches for downloadable items through its embedded DownloadItemsControl.
 * Setting DataContext to an audio or video capture view model initialises that control, and other
 * types are ignored. Every close path in this code goes through OpenAndSearch(false, ...), which
 * stops the search.
 */
using System.Windows;
using TormeraCapture.Shared.Search.Model;
using CytaRo.TabCapture.Audio.ViewModel;
using CytaRo.TabCapture.Video.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.View.Search
{
	/// <summary>
	/// Interaction logic for SearchPopup.xaml
	/// </summary>
	public partial class SearchPopup : WPFPopup, ISearchPopup
	{
		public SearchPopup()
		{
			InitializeComponent();

			DataContextChanged += Control_DataContextChanged;
			Closed += Popup_Closed;
		}

		private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (DataContext != null)
			{
				if (DataContext is CaptureAudioBaseViewModel audioBaseViewModel)
				{
					Init(true, audioBaseViewModel.CaptureDataModel);
				}
				else if (DataContext is CaptureVideoBaseViewModel videoBaseViewModel)
				{
					Init(false, videoBaseViewModel.CaptureDataModel);
				}
			}
		}

		private void Init(bool isAudio, Capture.ICaptureDataModel captureDataModel)
		{
			// Close is passed in as the close action, so the view model can shut the popup.
			downloadItemsControl.Init(isAudio, captureDataModel, Close);
		}

		private void Popup_Closed(object sender, System.EventArgs e)
		{
			OpenAndSearch(false, string.Empty, false);
		}

		private void Close()
		{
			OpenAndSearch(false, string.Empty, false);
		}

		public void OpenAndSearch(bool isOpen, string info, bool isAutodownload)
		{
			UIDispatcher.BeginInvoke(() =>
			{
				// An empty info forces closing: OpenAndSearch(true, "", false) hides the popup and
				// stops the search.
				isOpen = !string.IsNullOrEmpty(info) && isOpen;

				if (isOpen)
				{
					StaysOpen = true;
				}
				IsOpen = isOpen;

				if (isOpen)
				{
					downloadItemsControl.StartSearch(info, isAutodownload);
				}
				else
				{
					downloadItemsControl.StopSearch();
				}
			});
		}
	}
}
