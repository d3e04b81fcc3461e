/*
 * Lets the user start a download of a pasted video link, either directly or after choosing a
 * quality in a popup. The URL comes from the embedded paste control, and its UrlChanged event
 * turns the two download buttons on or off. SetDataModel must be called before the buttons are
 * used, because the click handlers read dataModel.VideoDataModel without a null check.
 */
using TormeraComponents;
using Capture;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for DownloadVideoLinkControl.xaml
	/// </summary>
	public partial class DownloadVideoLinkControl : UserControl
	{
		private Utils.TextBoxTimerNotifier pasteVideoLinkTimerNotifier = null;


		public DownloadVideoLinkControl()
		{
			InitializeComponent();

			// dataModel is still null here, so both buttons start disabled whatever the argument
			// is.
			EnableDownloadVideoLinkButtons(false);
		}


		private ICaptureDataModel dataModel = null;


		public void SetDataModel(ICaptureDataModel model)
		{
			dataModel = model;

			// XAML bindings in this control resolve against the video data model, not the capture
			// model as a whole.
			DataContext = dataModel.VideoDataModel;
		}


		private void buttonDownloadVideoLink_Click(object sender, RoutedEventArgs e)
		{
			string url = ctrlPasteVideoLink.Url;
			// A direct download never asks for audio encoding and passes no second argument.
			bool bEncodeAudio = false;

			dataModel.VideoDataModel.DownloadLink(url, null, bEncodeAudio);
		}

		
		private void buttonDownloadQualitySelection_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			string url = ctrlPasteVideoLink.Url;

			// Keeps the toggle shown as pressed while the popup is open; the Closed handler added
			// on mouse-up unchecks it again.
			buttonDownloadQualitySelection.IsChecked = true;

			DownloadQualitySelectionViewModel viewModel = new CaptureDownloadQualitySelectionViewModel(dataModel.VideoDataModel, EncodingProfilesDataModel.Instance.ConversionSettings,
				url, null, false);

			popupDownloadQualitySelection.Init(viewModel, null);
			popupDownloadQualitySelection.Open();
		}
		private void buttonDownloadQualitySelection_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			buttonDownloadQualitySelection.ReleaseMouseCapture();
			popupDownloadQualitySelection.Close();
			// The toggle is reset only when the popup reports that it has closed.
			popupDownloadQualitySelection.Closed += (a, b) => { buttonDownloadQualitySelection.IsChecked = false; };
		}


		private void ctrlPasteVideoLink_UrlChanged(object sender, RoutedEventArgs e)
		{
			string url = ctrlPasteVideoLink.Url;

			EnableDownloadVideoLinkButtons(!string.IsNullOrEmpty(url));
		}
		private void EnableDownloadVideoLinkButtons(bool enable)
		{
			// All three must hold: a non-empty URL, a data model, and the feature enabled. For
			// example, a URL of "abc" with the feature disabled leaves both buttons disabled.
			bool bActivate = enable && dataModel != null && (dataModel.VideoDataModel as CommonAudioVideoDataModel).IsFeatureEnabled;
			buttonDownloadVideoLink.IsEnabled = bActivate;
			buttonDownloadQualitySelection.IsEnabled = bActivate;
		}
	}
}
