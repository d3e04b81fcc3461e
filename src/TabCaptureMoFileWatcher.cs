/*
 * A single shared watcher listens to the media data provider's file-collection changes. For events
 * whose AddedOrRemoved flag is false, it removes the matching captured items from the audio and
 * video lists of the assigned capture data model. Matching is done by TormeraID, and nothing
 * happens until CaptureDataModel is set.
 */
using Capture;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo
{
   public class TabCaptureMoFileWatcher
    {

        public static TabCaptureMoFileWatcher Instance { get; } = new TabCaptureMoFileWatcher();

        private TabCaptureMoFileWatcher()
        {
            TormeraComponents.MM.MMHolder.DataProvider.AddedOrRemovedFiles += MO_AddedOrRemovedFiles;
        }


       public ICaptureDataModel CaptureDataModel { get; set; }

        private void MO_AddedOrRemovedFiles(object sender, FileCollectionChangedEventArgs e)
        {
            if (CaptureDataModel != null && !e.AddedOrRemoved)
            {
                // Deletions are queued to the UI dispatcher rather than run inside the event
                // handler.
                UIDispatcher.BeginInvoke(() =>
                {
                    OnDeleteItems(((CommonAudioVideoDataModel)CaptureDataModel.AudioDataModel)?.FilteredItems, e.Files, false);
                    OnDeleteItems(((CommonAudioVideoDataModel)CaptureDataModel.VideoDataModel)?.FilteredItems, e.Files, true);
                });                
            }
        }

        private void OnDeleteItems(IEnumerable<CapturedItem> capturedItems, IEnumerable<MediaFile> mediaFiles, bool video)
        {
            if (capturedItems == null || mediaFiles == null)
                return;

            // ToDictionary throws if two captured items share a TormeraID; items without an ID
            // cannot be matched and are left out.
            var idsMap = capturedItems.Where(f => !string.IsNullOrEmpty(f.TormeraItem.TormeraID)).ToDictionary(f => f.TormeraItem.TormeraID, i => i);
            if (idsMap.Count == 0)
                return;

            // E.g. removed files with IDs A, B and none, against captured items keyed A and C,
            // give [item A]; IDs with no match map to null and are filtered out.
            var items = mediaFiles.Select(f => f.TormeraId).NotNull().ToList().Select(id => !idsMap.TryGetValue(id, out var item) ? null : item).NotNull().ToList();
            if (items.Count > 0)
                CaptureDataModel.DeleteItems(video, items);
        }
    }
}
