/*
 * Turns dropped or pasted text into a preview for the audio downloading queue. It extracts unique
 * links, looks up the linked capture session and, for a small number of links, fetches their
 * descriptions. StartAsync runs these steps on background tasks and raises OnInformationReceived
 * after the session step, then again once descriptions resolve. StopAsync cancels the current run
 * and always raises OnOperationCanceled. All steps share the dragAndDropItemInfo field, which
 * GetResult returns.
 */
namespace CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using CytaRo.TabCapture.Shared.ViewModel.DragAndDrop;
    using TormeraCapture.Shared.DownloadLinks;

    public class AudioDownloadingQueueLinksPreviewer
    {
        private Capture.ICaptureDataModel captureDataModel;
        private Capture.ICaptureAudioDataModel captureAudioDataModel;
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Starts as an empty item, so GetResult and the comparisons in GetSessionInfoAsync do not
        /// see null before the first run.
        /// </summary>
        private DragAndDropItem dragAndDropItemInfo;

        public delegate void InformationReceived(DragAndDropItem dragAndDropItemModel);

        public event InformationReceived OnInformationReceived;

        public delegate void OperationCanceled();

        public event OperationCanceled OnOperationCanceled;

        public AudioDownloadingQueueLinksPreviewer(Capture.ICaptureDataModel captureDataModel)
        {
            this.captureDataModel = captureDataModel;

            this.captureAudioDataModel = this.captureDataModel.AudioDataModel;

            this.dragAndDropItemInfo = new DragAndDropItem();
        }

        public DragAndDropItem GetResult()
        {
            return this.dragAndDropItemInfo;
        }

        public async Task StartAsync(string info)
        {
            try
            {
                // A new source is created for each call. If a second StartAsync starts while one
                // is running, it replaces the field, and StopAsync then cancels only the newest
                // run.
                this.cancellationTokenSource = new CancellationTokenSource();

                await GetInfoTask(info, this.cancellationTokenSource.Token);
            }
            catch
            {
                return;
            }
            finally
            {
                // Disposed after every run. If a later StopAsync calls Cancel on the disposed
                // source, any exception is absorbed by StopAsync's catch.
                this.cancellationTokenSource.Dispose();
            }
        }

        public void StopAsync()
        {
            try
            {
                // Skips Cancel before the first StartAsync and after a cancel was already
                // requested. The finally raises OnOperationCanceled in every case.
                if (CanContinueTask())
                {
                    this.cancellationTokenSource.Cancel();
                }
            }
            catch
            {
                return;
            }
            finally
            {
                OnOperationCanceled?.Invoke();
            }
        }

        private bool CanContinueTask()
        {
            try
            {
                return this.cancellationTokenSource != null && !this.cancellationTokenSource.IsCancellationRequested;
            }
            catch 
            {
                return false;
            }
        }

        private async Task GetInfoTask(string info, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<bool>();

            cancellationToken.Register(() => tcs.TrySetCanceled());

            // The outer await picks whichever task finishes first, and the inner await rethrows
            // its result. After StopAsync, StartAsync returns at once while GetInfoAsync keeps
            // going until its next cancellation check.
            await await Task.WhenAny(GetInfoAsync(info), tcs.Task);
        }

        private Task GetInfoAsync(string info)
        {
            var token = this.cancellationTokenSource.Token;

            return Task.Run(async () =>
            {
                // Cancellation is checked only between steps. A step that is already running
                // finishes and can still raise OnInformationReceived.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                var links = AudioDownloadingQueueLinksHelper.GetUniqueLinks(info);

                if (token.IsCancellationRequested)
                {
                    return;
                }

                await Task.Run(() => GetSessionInfoAsync(info, links));

                if (token.IsCancellationRequested)
                {
                    return;
                }

                await Task.Run(() => GetLinksDescriptionAsync(info, links));
            });
        }

        private Task GetSessionInfoAsync(string info, List<string> links)
        {
            return Task.Run(() =>
            {
                // Null or empty text resets the item and still reports it, so listeners can clear
                // the preview.
                if (String.IsNullOrEmpty(info))
                {
                    this.dragAndDropItemInfo = new DragAndDropItem();
                }
                else if (!info.Equals(this.dragAndDropItemInfo.Info) || (info.Equals(this.dragAndDropItemInfo.Info) && !this.dragAndDropItemInfo.SessionInfoResolved))
                {
                    this.dragAndDropItemInfo = new DragAndDropItem();
                    this.dragAndDropItemInfo.Info = info;
                    this.dragAndDropItemInfo.Urls = links;

                    var sessionInfo = DragAndDropHelper.GetLinkedSessionInfoFromDragAndDropInfo(isAudio: true, info, this.captureDataModel);

                    if (sessionInfo != null)
                    {
                        this.dragAndDropItemInfo.SessionInfo = sessionInfo;
                        this.dragAndDropItemInfo.SessionInfoResolved = true;
                    }
                    else
                    {
                        // Without a session the item is reset, which drops Info and Urls. The next
                        // call with the same text tries the lookup again, and the description step
                        // is skipped.
                        this.dragAndDropItemInfo = new DragAndDropItem();
                    }
                }
                
                OnInformationReceived?.Invoke(this.dragAndDropItemInfo);
            });
        }

        private Task GetLinksDescriptionAsync(string info, List<string> links)
        {
            return Task.Run(async () =>
            {
                if (this.dragAndDropItemInfo.SessionInfoResolved)
                {
                    // With several links the whole text goes to the resolver, and with exactly one
                    // link only that link does. Zero links, or more than the helper's maximum,
                    // skip the fetch.
                    if (links.Count > 0 && links.Count <= AudioDownloadingQueueLinksHelper.MaxAllowedLinksInPoolForPreviewResolving)
                    {
                        List<Capture.LinkDescription> linksDescription = await LinksResolver.GetMultipeLinksDescriptionAsync(
                            links.Count > 1 ? info : links[0],
                            this.captureAudioDataModel,
                            resolvingMode: Capture.ResolvingMode.ResolveOnlyForSingleOrVideoLink);

                        if (linksDescription != null && linksDescription.Count > 0)
                        {
                            this.dragAndDropItemInfo.LinksDescription = linksDescription;
                            this.dragAndDropItemInfo.IsResolved = true;
                        }
                    }
                }

                // Raised only when descriptions are resolved. This includes an item kept from an
                // earlier run of the same text.
                if (this.dragAndDropItemInfo.IsResolved)
                {
                    OnInformationReceived?.Invoke(this.dragAndDropItemInfo);
                }
            });
        }
    }
}
