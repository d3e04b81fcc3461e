/*
 * Resolves a video link in the background into a DragAndDropItem. The item holds the matching site
 * session info and, when the site supports direct download, the link's description. Start reuses
 * the last result for the same URL; otherwise it cancels or clears the previous lookup and runs a
 * new BackgroundWorker. The worker raises OnPreviewerStarted from its own thread once the site is
 * known. RunWorkerCompleted then publishes the finished, cancelled or failed result through
 * PreviewInfo and OnPreviewerCompleted. Only the most recently started worker may publish.
 */
using TormeraCapture;
using TormeraCapture.Shared.CaptureOperations;
using TormeraCapture.Shared.DownloadLinks;
using CytaRo.TabCapture.Shared;
using CytaRo.TabCapture.Video.Commands;
using CytaRo.TabCapture.Video.Commands.ToolBar;
using CytaRo.TabCapture.Video.View;
using CytaRo.TabCapture.Video.View.RecordingMiniWindow;
using Capture;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace CytaRo.TabCapture.Video.ViewModel.DownloadingQueue
{
    public class VideoDownloadingQueueLinksPreviewer
    {
        /// <summary>
        /// The latest published result. Each update replaces the whole item, and it is reset to an
        /// empty item on cancellation, failure or a stop with nothing running.
        /// </summary>
        public DragAndDropItem PreviewInfo { get; private set; } = new DragAndDropItem();


        string savedUrl = string.Empty;

        ICaptureDataModel captureDataModel;
        ICaptureVideoDataModel captureVideoDataModel;

        public delegate void PreviewerStarted(string source);
        public event PreviewerStarted OnPreviewerStarted;

        public delegate void PreviewerCompleted(DragAndDropItem previewInfo);
        public event PreviewerCompleted OnPreviewerCompleted;


        /// <summary>
        /// The most recently started worker; RunWorkerCompleted compares its sender to this field
        /// to drop stale results.
        /// </summary>
        BackgroundWorker getLinksThread;

        Tuple<SiteSessionInfo, LinkDescription> savedDataPreview = null;

        public VideoDownloadingQueueLinksPreviewer(ICaptureDataModel captureDataModel, ICaptureVideoDataModel captureVideoDataModel)
        {
            this.captureDataModel = captureDataModel;
            this.captureVideoDataModel = captureVideoDataModel;
        }

        public void Start(string url)
        {
            // A resolved result for the same URL is reported again with no new lookup. For
            // example, after Start("u") finishes, a second Start("u") raises OnPreviewerCompleted
            // at once. The non-empty Info check keeps an empty reset item from matching.
            if (PreviewInfo.IsResolved && !string.IsNullOrEmpty(this.PreviewInfo.Info) && string.Equals(url, this.PreviewInfo.Info))
            {
                OnPreviewerCompleted?.Invoke(this.PreviewInfo);
                return;
            }

            GetLinksAsync(url);
        }

        public void Stop()
        {
            StopWorker();
        }


        #region working with background worker

        void GetLinksAsync(string url)
        {
            StartWorker(url);
        }

        void StartWorker(string url)
        {
            // With no busy worker, stopping first sends listeners an empty completion before the
            // new lookup starts. A busy worker is cancelled instead, and its completion is ignored
            // because this field is replaced below.
            this.StopWorker();

            try
            {
                this.getLinksThread = new BackgroundWorker();
                this.getLinksThread.WorkerSupportsCancellation = true;
                this.getLinksThread.DoWork += GetLinksThread_DoWork;
                this.getLinksThread.RunWorkerCompleted += GetLinksThread_RunWorkerCompleted;

                // The URL travels to DoWork as e.Argument.
                this.getLinksThread.RunWorkerAsync(url);
            }
            catch
            {
            }
        }

        void StopWorker()
        {
            try
            {
                // CancelAsync only sets a request flag; DoWork checks it once the lookup ends,
                // so the running lookup finishes and RunWorkerCompleted reports it as cancelled.
                if (this.getLinksThread != null && this.getLinksThread.WorkerSupportsCancellation && this.getLinksThread.IsBusy)
                {
                    this.getLinksThread.CancelAsync();
                }
                else
                {
                    // With nothing running, no RunWorkerCompleted will follow, so the result is
                    // cleared and reported here.
                    this.PreviewInfo = new DragAndDropItem();
                    OnPreviewerCompleted?.Invoke(this.PreviewInfo);
                }
            }
            catch
            {
            }
        }

        private void GetLinksThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each worker fills its own item; PreviewInfo is replaced in RunWorkerCompleted.
            var worker = (BackgroundWorker)sender;
            var previewInfo = new DragAndDropItem();

            var url = e.Argument as string;
            previewInfo.Info = url;

            var linkedSiteHint = LinksResolver.GetSiteHintByLink(url, ManagedInterfaces.SourceKeyType.Video, captureDataModel, true);
            previewInfo.SessionInfo = linkedSiteHint;
            // SessionInfoResolved records whether a site matched. The item is still marked
            // IsResolved below when none did.
            previewInfo.SessionInfoResolved = linkedSiteHint != null;
            // Raised on the worker thread with the site's group name, or an empty string when no
            // site or group is known.
            OnPreviewerStarted?.Invoke(GetSourceNameFromDragAndDropInfo(linkedSiteHint));

            LinkDescription linkDescription = null;
            // The link description is fetched only for a matched site that supports direct link
            // download; otherwise LinksDescription is left unset.
            if(linkedSiteHint != null && linkedSiteHint.SupportDirectLinkDownload)
            {
                // Blocks the worker thread until the async lookup ends; a failure surfaces as an
                // AggregateException in RunWorkerCompleted's Error, reported as an empty item.
                linkDescription = Task.Run(async () =>
                { return await LinksResolver.GetLinkDescriptionAsync(url, captureVideoDataModel); }).Result;

                previewInfo.LinksDescription = new List<LinkDescription>() { linkDescription };
            }

            previewInfo.IsResolved = true;

            // Cancellation is checked only after all lookups, so a cancelled worker still finishes
            // them before it reports.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            e.Result = previewInfo;
        }

        private void GetLinksThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the current worker reports; a lookup superseded by a newer link is dropped, and
            // one cancelled by Stop is reported as an empty item.
            if (sender != this.getLinksThread)
                return;
            if (e.Cancelled || e.Error != null)
            {
                this.PreviewInfo = new DragAndDropItem();
            }
            else
            {
                this.PreviewInfo = (DragAndDropItem)e.Result;
            }
            OnPreviewerCompleted?.Invoke(this.PreviewInfo);
        }

        string GetSourceNameFromDragAndDropInfo(SiteSessionInfo linkedSiteHint)
        {
            // Returns an empty string for no site or a site without a group name, so
            // OnPreviewerStarted never receives null from here.
            if (linkedSiteHint != null && linkedSiteHint.GroupName != null)
            {
                return linkedSiteHint.GroupName;
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion

    }
}
