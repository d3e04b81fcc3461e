/*
 * Turns a video link into either a queued recording or a direct download. Process takes an already
 * resolved site hint and link description; Proces resolves them from a URL on a BackgroundWorker
 * thread. Both end in AddLinksToDownloadQueue, which switches to the UI dispatcher and either
 * queues the site URL in batch mode or downloads the preferred quality otherwise. When neither
 * path applies, it shows a corrupted-link dialog.
 */
using TormeraCapture.Shared.DownloadLinks;
using TormeraComponents;
using CytaRo.TabCapture.Shared.ViewModel;
using Capture;
using BelsaTra.Utils;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace CytaRo.TabCapture.Video.ViewModel.DownloadingQueue
{
	public class VideoDownloadingQueueLinksWorker
	{
		private ICaptureDataModel captureDataModel;
		private ICaptureVideoDataModel captureVideoDataModel;

		public VideoDownloadingQueueLinksWorker(ICaptureDataModel captureDataModel, ICaptureVideoDataModel captureVideoDataModel)
		{
			this.captureDataModel = captureDataModel;
			this.captureVideoDataModel = captureVideoDataModel;
		}

		public void Process(Tuple<SiteSessionInfo, LinkDescription> dataPreview, bool isBatchRecording)
		{
			AddLinksToDownloadQueue(dataPreview, isBatchRecording);
		}

		public void Proces(string url, bool isBatchRecording)
		{
			GetLinksAsync(url, isBatchRecording);
		}

		private void GetLinksAsync(string url, bool isBatchRecording)
		{
			try
			{
				var worker = new BackgroundWorker() { WorkerSupportsCancellation = true };
				worker.DoWork += GetLinksThread_DoWork;
				// If DoWork throws, for instance from the cast or from link resolution, the null
				// preview sends AddLinksToDownloadQueue straight to the corrupted-link dialog.
				worker.RunWorkerCompleted += (s, args) => { if (args.Error != null) AddLinksToDownloadQueue(null, isBatchRecording); };

				// Both values go into one tuple because RunWorkerAsync passes a single object to
				// DoWork.
				var input = new Tuple<string, bool>(url, isBatchRecording);
				worker.RunWorkerAsync(input);
			}
			catch { }
		}

		private void GetLinksThread_DoWork(object sender, DoWorkEventArgs e)
		{
			var input = e.Argument as Tuple<string, bool>;
			string url = input.Item1;
			bool isBatchRecording = input.Item2;

			var siteHint = LinksResolver.GetSiteHintByLink(false, url, captureDataModel, true);

			LinkDescription linkDescription = null;

			// Only sites that support direct download get a resolved link description; otherwise
			// Item2 stays null and batch mode relies on the site hint alone.
			if (siteHint != null && siteHint.SupportDirectLinkDownload)
			{
				// Blocks the worker thread on the async resolution so the result is ready before
				// queuing; the cast requires the video data model to be a
				// CommonAudioVideoDataModel.
				linkDescription = Task.Run(async () => { return await LinksResolver.GetLinkDescriptionAsync(url, (CommonAudioVideoDataModel)captureVideoDataModel, ResolvingMode.MainLink); }).Result;
			}

			var result = new Tuple<SiteSessionInfo, LinkDescription>(siteHint, linkDescription);

			AddLinksToDownloadQueue(result, isBatchRecording);
		}

		private void AddLinksToDownloadQueue(Tuple<SiteSessionInfo, LinkDescription> dataPreview, bool isBatchRecording)
		{
			UIDispatcher.BeginInvoke((Action)(() =>
			{
				if (dataPreview != null)
				{
					if (isBatchRecording)
					{
						// In batch mode a hint whose URL is missing or not recordable by the queue
						// falls through to the dialog rather than to a download.
						if (dataPreview.Item1 != null && IsUrlRecordable(dataPreview.Item1.SiteUrl))
						{
							EnqueueItem(dataPreview.Item1);
							return;
						}
					}
					else if (LinksResolver.IsLinkDescriptionValid(dataPreview.Item2))
					{
						DownloadItem(dataPreview.Item2);
						return;
					}
				}

				DialogHelper.ShowOkDialog(GUIUtils.GetStringResource("TabDashboard_SwitchSaveVideo_Text"), GUIUtils.GetStringResource("CaptureVideo_SorryCorruptedVideoLink_Text"), string.Empty, true, null);
			}));
		}

		private void EnqueueItem(SiteSessionInfo linkedSiteHint)
		{
			string url = linkedSiteHint.SiteUrl;
			// The title is the localized unknown-movie format filled in with the site name.
			string title = string.Format(GUIUtils.GetStringResource("CaptureVideo_CaptureVideoQueuedItemListControl_UnknownMovie_Title"), linkedSiteHint.SiteName);
			string portalName = linkedSiteHint.SiteName;

			UIDispatcher.BeginInvoke((Action)(async () =>
			{
				await captureVideoDataModel.QueuedMode.AddItemToQueueAsync(url, title, portalName, true);
			}));
		}

		private bool IsUrlRecordable(string url)
		{
			return (!string.IsNullOrEmpty(url) && captureVideoDataModel.QueuedMode.IsQueueRecordable(url));
		}

		private void DownloadItem(LinkDescription linkDescription)
		{
			var downloadQualityModel = new CaptureDownloadQualitySelectionViewModel(captureVideoDataModel, EncodingProfilesDataModel.Instance.ConversionSettings, linkDescription.Url, null, false);

			// Downloads only the quality item marked selected; if none is selected, nothing is
			// downloaded and no dialog is shown.
			var preferedDownloadItem = downloadQualityModel.GetQualityItemList(linkDescription.AlternativeQualityFormats).FirstOrDefault(i => i.IsSelected == true);
			if (preferedDownloadItem != null)
			{
				downloadQualityModel.DownloadItem(preferedDownloadItem);
			}
		}
	}
}
