/*
 * Tags queued audio captures one at a time. StartAutoTagging picks the first item in the shared
 * queue collection that has no tagging work, is not yet tagged and whose tag source is not NoCD,
 * and starts its tagging on a worker thread. That item's OnTagsFinishedOrCanceled event then
 * selects the next one. The chain ends by setting the state to Stopped when no item qualifies;
 * pausing or stopping only keeps it from continuing after the item in progress. SetTags writes an
 * item's tags, with the cover downloaded to a local PNG, and marks it tagged so the selection
 * skips it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using SolneTor;
using MediaManager.Model;
using Capture;
using CaptureCore;

namespace CytaRo
{
    public class AudioQueueAutotaggerViewModel
    {
        /// <summary>
        /// Only Working lets StartTaggingForNextItem start an item; Paused or Stopped make it
        /// return without touching the queue.
        /// </summary>
        public QueueAutotaggerState AutotaggerState { get; private set; } 
        
        /// <summary>
        /// Serializes item selection and state changes between UI calls and the finish callbacks,
        /// which may run on the Task.Run threads.
        /// </summary>
        private object lockObject = new object();
        private ObservableCollection<CapturedItem> queueItems = new ObservableCollection<CapturedItem>();

        public AudioQueueAutotaggerViewModel(ObservableCollection<CapturedItem> queueItems)
        {
            // The caller's collection is kept rather than copied, so items added to it later are
            // seen by the next selection.
            this.queueItems = queueItems;
        }

        public void PauseAutoTagging()
        {
            // Does not cancel the item in progress; when it finishes, the next selection sees
            // Paused and leaves the state Paused rather than Stopped.
            AutotaggerState = QueueAutotaggerState.Paused;
        }

        public void StartAutoTagging()
        {
            AutotaggerState = QueueAutotaggerState.Working;
            StartTaggingForNextItem();
        }

        private void QueuedItem_OnTagsFinishedOrCanceled(QueueDownloadItem queueItem)
        {
            // Unsubscribing first keeps at most one handler per item, so an item tagged again
            // later does not advance the chain twice.
            queueItem.OnTagsFinishedOrCanceled -= QueuedItem_OnTagsFinishedOrCanceled;
            StartTaggingForNextItem();
        }

        private void StartTaggingForNextItem()
        {
            lock (lockObject)
            {
                if (AutotaggerState == QueueAutotaggerState.Working)
                {
                    foreach (var item in queueItems)
                    {
                        if (item.QueuedItem.ItemTaggingState == QueueDownloadItemTaggingState.NoWork
                            && !item.CoreItem.IsTagged && item.CoreItem.TagsSource != TagsSource.NoCD)
                        {
                            // Subscribing before the task starts means even a run that finishes at
                            // once triggers the next selection, which then waits on the lock until
                            // this call returns.
                            item.QueuedItem.OnTagsFinishedOrCanceled += QueuedItem_OnTagsFinishedOrCanceled;
                            Task.Run(() => item.QueuedItem.StartItemTagging(item.CoreItem.Tags));
                            return;
                        }
                    }
                    // Reached only when no item qualified, so a new StartAutoTagging call is
                    // needed to resume.
                    AutotaggerState = QueueAutotaggerState.Stopped;
                }
            }
        }

        /// <summary>
        /// Cancels tagging for the given item
        /// </summary>
        public void StopAutoTagging(CapturedItem item)
        {
            lock (lockObject)
            {
                if (item == null)
                    return;
                item.QueuedItem.StopItemTagging();
            }
        }
        public void StopAutoTagging(List<CapturedItem> items)
        {
            foreach (var item in items)
            {
                StopAutoTagging(item);
            }
        }
        public void StopAutoTaggingForAll()
        {
            lock (lockObject)
            {
                // Set before stopping the items so that any finish callback those stops cause
                // finds the state Stopped and starts nothing new.
                AutotaggerState = QueueAutotaggerState.Stopped;
            }
            foreach (var item in queueItems)
            {
                StopAutoTagging(item);
            }
        }

        public async Task SetTags(CapturedItem item)
        {
            var tags = new TagsInformation()
            {
                Artist = item.CoreItem.Tags.Artist,
                Title = item.CoreItem.Tags.Title,
                Album = item.CoreItem.Tags.Album,
                TrackNumber = item.CoreItem.Tags.TrackNumber,
                PictureCoverPath = await DownloadCover(item.CoreItem.Tags.PictureFilePath)
            };

            // IsTagged is set only after the tags are applied, and it is what removes the item
            // from StartTaggingForNextItem's selection.
            item.CoreItem.ItemData4PPQ.modifyTagsWhileInPPQ(tags);
            item.CoreItem.IsTagged = true;
        }

        private async Task<string> DownloadCover(string coverUrlPath)
        {
            return await Task.Run(() =>
            {
                // Stays empty if downloading, decoding or saving throws, because the catch below
                // swallows every exception; callers then get an empty cover path.
                string coverPath = string.Empty;

                try
                {
                    using (WebClient client = new WebClient())
                    {
                        using (MemoryStream ms = new MemoryStream(client.DownloadData(coverUrlPath)))
                        {
                            using (Image image = Image.FromStream(ms))
                            {
                                // Copying into a new Bitmap and saving as PNG re-encodes whatever
                                // image format the server returned.
                                using (Bitmap bitmap = new Bitmap(image))
                                {
                                    var coverFileName = GetCoverPlacePathWithName(coverUrlPath);
                                    bitmap.Save(coverFileName, ImageFormat.Png);
                                    coverPath = coverFileName;
                                }
                            }
                        }
                    }
                }
                catch { };

                return coverPath;
            });
        }

        private string GetCoverPlacePathWithName(string coverUrlPath)
        {
            StringBuilder result = new StringBuilder();
            result.Append(MediaFile.CoversFolder);
            result.Append(@"\");
            // A fresh GUID without hyphens gives 32 lowercase hex digits, so every call names a
            // new file, even for the same URL.
            result.Append(System.Guid.NewGuid().ToString().Replace("-", "").ToLower());
            result.Append(".png");
            return result.ToString();
        }

    }
}
