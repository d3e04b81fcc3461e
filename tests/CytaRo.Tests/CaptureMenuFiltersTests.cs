/*
 * Checks the enable rules of the audio capture tab's command menu filters. Each test builds
 * CapturedItem instances in chosen states and passes them either as a selection list through
 * PassRelatedItems or one at a time through PassItem. Item sets the item flags and the nested
 * download flag in one call. The stop and play checks then change flags on the same object to show
 * which flag turns the result.
 */
using System.Collections.Generic;
using BelsaTra.RSControls.CommandMenuFramework;
using Capture;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The filters that the audio capture tab's command menu (CommandMenuCaptureAudio) sets on its items.
    /// </summary>
    public class CaptureMenuFiltersTests
    {
        /// <summary>
        /// Every flag defaults to false, so Item() gives an item that is neither queued, recording,
        /// completed nor downloading, which the hide and delete rules count as stopped.
        /// </summary>
        private static CapturedItem Item(bool queued = false, bool recording = false, bool completed = false,
            bool downloading = false, bool canSave = false)
        {
            return new CapturedItem
            {
                IsQueuedItem = queued, IsRecording = recording, IsCompleted = completed, CanSave = canSave,
                TormeraItem = new TormeraItem { IsDownloading = downloading },
            };
        }

        /// <summary>
        /// Wraps the items in a List&lt;object&gt;, the selection form PassRelatedItems is called
        /// with here.
        /// </summary>
        private static bool Related(IItemFilter filter, params CapturedItem[] items) => filter.PassRelatedItems(new List<object>(items));

        [Fact]
        public void AudioTabSelectionFiltersFollowTheItemStates()
        {
            var recorded = Item(completed: true);
            var stopped = Item();
            var queued = Item(queued: true, completed: true);
            // This item is recording, downloading and completed at once, so it counts as neither
            // queued nor stopped. Next to a queued item it gives hide nothing to pass, yet delete
            // passes once a recorded item joins it.
            var downloading = Item(recording: true, downloading: true, completed: true);

            // hide and delete: some item recorded or stopped (neither queued nor recording)
            Assert.True(Related(new CommandMenuCaptureAudio_CanHideFilter(), queued, stopped));
            Assert.False(Related(new CommandMenuCaptureAudio_CanHideFilter(), queued, downloading));
            Assert.True(Related(new CommandMenuCaptureAudio_CanDeleteFilter(), downloading, recorded));
            Assert.False(Related(new CommandMenuCaptureAudio_CanDeleteFilter(), queued));
            // remove from list: every item queued or downloading
            Assert.True(Related(new CommandMenuCaptureAudio_CanRemoveFromListFilter(), queued, downloading));
            // One recorded item is enough to fail remove-from-list, since that rule needs every
            // item to be queued or downloading.
            Assert.False(Related(new CommandMenuCaptureAudio_CanRemoveFromListFilter(), queued, recorded));
            // delete queued: every item queued
            Assert.True(Related(new CommandMenuCaptureAudio_CanDeleteQueuedItemsFilter(), queued, queued));
            Assert.False(Related(new CommandMenuCaptureAudio_CanDeleteQueuedItemsFilter(), queued, downloading));
        }

        [Fact]
        public void SaveStopAndPlayFollowTheDownloadAndTheItemsOwnFlags()
        {
            IItemFilter save = new CommandMenuCapture_CanSaveFilter(), stop = new CommandMenuCapture_CanStopFilter();
            IItemFilter play = new CommandMenuCapture_CanPlayStopFilter();

            Assert.True(save.PassItem(Item(canSave: true)));
            // A download in progress blocks save even when CanSave is set.
            Assert.False(save.PassItem(Item(canSave: true, downloading: true)));
            Assert.False(save.PassItem(Item()));

            var running = Item(downloading: true);
            // Downloading alone does not allow stop; CanStop must be set too, and clearing
            // IsDownloading afterwards turns stop off again, so both are needed.
            Assert.False(stop.PassItem(running));
            running.CanStop = true;
            Assert.True(stop.PassItem(running));
            running.TormeraItem.IsDownloading = false;
            Assert.False(stop.PassItem(running));

            var done = Item(completed: true);
            Assert.True(play.PassItem(done));
            // A completed item passes play until its nested download is marked failed; an item
            // that is not completed fails.
            done.TormeraItem.IsFailed = true;
            Assert.False(play.PassItem(done));
            Assert.False(play.PassItem(Item()));
        }
    }
}
