/*
 * Resolves pasted links into descriptions, adds them to the audio downloading queue and reports
 * the result, or shows an error dialog. Process(string) runs on a thread-pool task and first
 * removes duplicate lines from the text. Small sets are resolved in one LinksResolver call and
 * passed to Process(List, string). Large sets are resolved in batches while a running "added of
 * total" status is posted. Every path that adds nothing ends in ShowCorruptedLinkDialog. That
 * method posts to the UI dispatcher because it can be reached from the background task or its
 * continuation.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Threading.Tasks;
using System.Linq;
using BelsaTra.Utils;
using SolneTor;
using TormeraCapture.Shared.DownloadLinks;
using Capture;
using CaptureCore;
using CytaRo.TabCapture.Shared;
using CytaRo.TabCapture.Shared.ViewModel;

namespace CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue
{
    public class AudioDownloadingQueueLinksWorker
    {
        private ICaptureAudioDataModel captureAudioDataModel;
        /// <summary>
        /// The format string is loaded once; it takes the added count and the total count as its
        /// two arguments.
        /// </summary>
        private readonly string AddToQueueStatusStringFormat;

        public AudioDownloadingQueueLinksWorker(ICaptureAudioDataModel captureAudioDataModel)
        {
            this.captureAudioDataModel = captureAudioDataModel;
            AddToQueueStatusStringFormat = GUIUtils.GetStringResource("CaptureAudio_QueueDownloading_AddToQueueStatus_Text");
        }

        /// <summary>
        /// The first description's source key is reported as the source for the whole batch. A null
        /// or empty list reports zero and shows the error dialog.
        /// </summary>
        public void Process(List<LinkDescription> linksDescription, string info)
        {
            if (linksDescription?.Count > 0)
            {
                captureAudioDataModel.DownloadingQueue.AddToQueueAsync(linksDescription);
                captureAudioDataModel.ReportResolvingStatus(linksDescription.Count, ResolvingMode.Preview, linksDescription[0].AssociatedSourceKey, info, false);
            }
            else
            {
                captureAudioDataModel.ReportResolvingStatus(0, ResolvingMode.Preview, string.Empty, info, false);
                ShowCorruptedLinkDialog();
            }
        }

        /// <summary>
        /// The returned task is the continuation, so it finishes after the error handling runs and
        /// does not pass the inner work's fault on to the caller.
        /// </summary>
        public Task Process(string info)
        {
            return Task.Run( async () => {
                var links = AudioDownloadingQueueLinksHelper.GetUniqueLinks(info);
                if (links.Count > 0)
                {
                    if (links.Count <= AudioDownloadingQueueLinksHelper.MaxAllowedLinksInPoolForSimultaneousResolving)
                    {
                        // The resolver gets the original text here, not the deduplicated list.
                        List<LinkDescription> linksDescription = await LinksResolver.GetMultipeLinksDescriptionAsync(info, captureAudioDataModel, ResolvingMode.Preview);
                        Process(linksDescription, info);
                    }
                    else
                    {
                        var atLeastOneAdded = false;
                        int added = 0;
                        var totalItemsToAdd = links.Count;
                        var source = string.Empty;

                        // show amount added processing
                        var queueActionMessenger = captureAudioDataModel.ItemsStatusViever.ActionMessenger;
                        var actionKeyAccess = queueActionMessenger.GetKeyToSendActionStatus();

                        while (links.Count > 0)
                        {
                            // Each round takes up to MaxAllowedLinksInPoolForSimultaneousResolving
                            // links off the front of the list: with 5, twelve links are resolved
                            // as batches of 5, 5 and 2.
                            var toRange = links.Count >= AudioDownloadingQueueLinksHelper.MaxAllowedLinksInPoolForSimultaneousResolving ? AudioDownloadingQueueLinksHelper.MaxAllowedLinksInPoolForSimultaneousResolving : links.Count;
                            var range = links.GetRange(0, toRange);
                            var rangeInfo = string.Join(Environment.NewLine, range);
                            links.RemoveRange(0, toRange);

                            List<LinkDescription> linksDescription = await LinksResolver.GetMultipeLinksDescriptionAsync(rangeInfo, captureAudioDataModel, ResolvingMode.Preview);

                            // A batch that resolves to nothing adds nothing but still triggers the
                            // status update below, and the loop moves on to the next batch.
                            if (linksDescription != null && linksDescription.Count > 0)
                            {
                                captureAudioDataModel.DownloadingQueue.AddToQueueAsync(linksDescription);
                                atLeastOneAdded = true;
                                added += linksDescription.Count;
                                source = linksDescription[0].AssociatedSourceKey;
                            }

                            // The status compares descriptions added so far with the unique links
                            // submitted. If the resolver returns fewer descriptions than links,
                            // the final figure stays below the total.
                            queueActionMessenger.SendActionStatus(actionKeyAccess, string.Format(AddToQueueStatusStringFormat, added.ToString(), totalItemsToAdd.ToString()));
                        }

                        if (added > 0)
                        {
                            captureAudioDataModel.ReportResolvingStatus(added, ResolvingMode.Preview, source, info, false);
                        }

                        // An empty message clears the progress status once every batch has been
                        // tried.
                        queueActionMessenger.SendActionStatus(actionKeyAccess, string.Empty);

                        // This is the same as added being zero: report zero and show the dialog.
                        if (!atLeastOneAdded)
                        {
                            captureAudioDataModel.ReportResolvingStatus(0, ResolvingMode.Preview, string.Empty, info, false);
                            ShowCorruptedLinkDialog();
                        }
                    }
                }
                else
                {
                    ShowCorruptedLinkDialog();
                }
            }).ContinueWith(t => { if (t.IsFaulted) ShowCorruptedLinkDialog(); });
        }

        private void ShowCorruptedLinkDialog()
        {
            UIDispatcher.BeginInvoke(() => {
                var titleText = GUIUtils.GetStringResource("TabDashboard_SwitchSaveMusic_Text");
                var messageText = string.Empty;

                var selector = captureAudioDataModel.RecordingModeSelector;
                // The capture info's own error text is used only in continuous recording mode, and
                // only when it is not empty. Otherwise a generic message that includes the dialog
                // title is formatted.
                if (selector.RecordingMode == CaptureRecordingMode.ContinuousRecording && !string.IsNullOrEmpty(selector.CaptureInfo.CouldNotProcessUrlErrorText))
                {
                    messageText = selector.CaptureInfo.CouldNotProcessUrlErrorText;
                }
                else
                {
                    messageText = string.Format(GUIUtils.GetStringResource("CaptureAudio_QueueDownloading_UseShareButton_Format"), titleText);
                }

                DialogHelper.ShowOkDialog(titleText, messageText, string.Empty);
            });
        }
    }
}
