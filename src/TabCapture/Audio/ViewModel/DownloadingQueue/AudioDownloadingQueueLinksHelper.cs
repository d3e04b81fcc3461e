/*
 * Turns pasted link text and resolved link descriptions into queue entries, and picks the quality
 * variant for audio downloads. GetUniqueLinks splits raw text into distinct lines. The list
 * overload of FromLinkDescriptionToCapturedItem maps each description through the single-item
 * overload. That overload builds a QueueDownloadItem and wraps it in a CapturedItem under the
 * queued group name. It copies tags and session data, and sets relatedness and tag source through
 * the queue and plugin helpers. GetQualityItem chains ExtractQualityItemList and
 * GetLinkForAudioFormat to choose one format and mark it as audio.
 */
using System;
using System.Collections.Generic;
using SolneTor;
using System.Linq;
using TormeraCapture.Shared.DownloadLinks;
using Capture;
using CytaRo.TabCapture.Shared;
using BelsaTra.Utils;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue
{
    public static class AudioDownloadingQueueLinksHelper
    {
        public static readonly int MaxAllowedLinksInPoolForPreviewResolving = 20;
        /// <summary>
        /// Batch size for resolving links: the worker resolves lists of this size or smaller in one
        /// call and cuts longer lists into chunks of this size.
        /// </summary>
        public static readonly int MaxAllowedLinksInPoolForSimultaneousResolving = 5;

        /// <summary>
        /// Never returns null; null or empty text gives an empty list.
        /// </summary>
        public static List<string> GetUniqueLinks(string info)
        {
            var links = new List<string>();
            if (!string.IsNullOrEmpty(info))
            {
                // CR and LF each count as a separator and empty pieces are dropped, so
                // "a\r\nb\r\na" yields only "a" and "b". Duplicates must match exactly, case and
                // surrounding spaces included.
                var toDownload = new HashSet<string>(info.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
                links = toDownload.ToListIfNeeded();
            }
            return links;
        }

        public static bool AreLinksDescriptionValid(List<LinkDescription> linksDescription)
        {
            return linksDescription != null && linksDescription.Count > 0;
        }

        /// <summary>
        /// linksDescription must not be null, because foreach over null throws. The result keeps
        /// the input order, one item per description.
        /// </summary>
        public static List<CapturedItem> FromLinkDescriptionToCapturedItem(CaptureRecordingModeSelector recordingModeSelector, List<LinkDescription> linksDescription, SiteSessionInfo sessionInfo = null)
        {
            var capturedItems = new List<CapturedItem>();
            foreach (var description in linksDescription)
            {
                capturedItems.Add(AudioDownloadingQueueLinksHelper.FromLinkDescriptionToCapturedItem(recordingModeSelector, description, sessionInfo));
            }
            return capturedItems;
        }

        public static CapturedItem FromLinkDescriptionToCapturedItem(CaptureRecordingModeSelector recordingModeSelector, LinkDescription linkDescription, SiteSessionInfo sessionInfo = null)
        {
            QueueDownloadItem queueItem = new QueueDownloadItem();
            queueItem.Url = linkDescription.Url;
            queueItem.AssociatedSourceKey = linkDescription.AssociatedSourceKey;
            queueItem.AssociatedPluginName = linkDescription.AssociatedPluginName;
            queueItem.LinkDescription = linkDescription;
            queueItem.IsRelated = AudioDownloadingQueueHelper.IsRelatedItem(recordingModeSelector, queueItem.AssociatedSourceKey);

            CapturedItem item = new CapturedItem(queueItem,
                GUIUtils.GetStringResource("CaptureAudio_CaptureItemsList_QueuedItems_GroupName"), CapturedItemType.QueuedItem);

            if (sessionInfo != null)
            {
                item.CoreItem.SiteUrlForFavIcon = sessionInfo.SiteUrlForFavIcon;
                item.CoreItem.GroupName = sessionInfo.GroupName;
            }

            // display proper tags...
            item.CoreItem.Tags.Artist = queueItem.LinkDescription.Artist;
            // An empty Title falls back to FullTitle, so the item still gets a title when only
            // FullTitle is filled.
            item.CoreItem.Tags.Title = string.IsNullOrEmpty(queueItem.LinkDescription.Title) ? queueItem.LinkDescription.FullTitle : queueItem.LinkDescription.Title;
            item.CoreItem.Tags.Album = queueItem.LinkDescription.Album;
            item.CoreItem.Tags.PictureFilePath = queueItem.LinkDescription.ThumbnailUrl;
            item.CoreItem.Tags.Duration = linkDescription.Duration;

            int trackNumber = 0;
            // A track number that is not a whole number, such as "3/12", leaves the tag at its
            // default instead of failing.
            if (Int32.TryParse(queueItem.LinkDescription.TrackNumber, out trackNumber))
            {
                item.CoreItem.Tags.TrackNumber = trackNumber;
            }

            item.CoreItem.DomainInfo = linkDescription.Source;

            // Tags count as coming from a known site only when a download-method plugin handles
            // this source key. Null or empty keys fail that test.
            if (AudioDownloadingQueuePluginHelper.IsPluginBySourcekeyExist(queueItem.AssociatedSourceKey, EnumPluginFunctionality.DownloadMethod))
            {
                item.CoreItem.TagsSource = CaptureCore.TagsSource.FromKnownSite;
                item.CoreItem.IsTagged = true;
            }

            // Item can be matched by Fingerprint score by clipUID
            item.CoreItem.ItemData4PPQ.searchData.clipUID = linkDescription.ClipUID;

            // Update item display data, so that Process could be shown in proper style
            item.CoreItem.setItemDisplayData(item);

            return item;
        }

        public static QualityItem GetQualityItem(QualitySelectionViewModel downloadViewModel, LinkDescription linkDescription)
        {
            return GetLinkForAudioFormat(ExtractQualityItemList(downloadViewModel, linkDescription));
        }

        /// <summary>
        /// Returns null when either argument is null or the description has no alternative formats.
        /// GetLinkForAudioFormat treats null the same as an empty list.
        /// </summary>
        private static List<QualityItem> ExtractQualityItemList(QualitySelectionViewModel downloadViewModel, LinkDescription linkDescription)
        {
            if (linkDescription != null && downloadViewModel != null && linkDescription.AlternativeQualityFormats != null && linkDescription.AlternativeQualityFormats.Count > 0)
            {
                return downloadViewModel.GetQualityItemList(linkDescription.AlternativeQualityFormats);
            }

            return null;
        }

        /// <summary>
        /// Tries three choices in order: the first audio-only format with at least one primary
        /// format, then the first selected format with primary formats, then the first entry. For a
        /// list of [video, audio-only, selected video], the audio-only entry is returned.
        /// </summary>
        private static QualityItem GetLinkForAudioFormat(List<QualityItem> qualityItemList)
        {
            if (qualityItemList != null && qualityItemList.Count > 0)
            {
                QualityItem qualityItem = qualityItemList.FirstOrDefault(q => q.Format != null && !q.Format.HasVideo && q.Format.PrimaryFormatList.Count > 0);
                if (qualityItem == null)
                {
                    qualityItem = qualityItemList.FirstOrDefault(q => q.IsSelected && q.Format != null && q.Format.PrimaryFormatList.Count > 0);
                }

                QualityItem qualityItemFromGoogleBy = qualityItem ?? qualityItemList[0];
                qualityItemFromGoogleBy.AsAudio = true;
                return qualityItemFromGoogleBy;
            }

            // With nothing to choose from, a new item with only the audio flag set is returned, so
            // callers get a non-null result.
            return new QualityItem() { AsAudio = true };
        }
    }
}
