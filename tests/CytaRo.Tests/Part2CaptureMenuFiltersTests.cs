using System.Collections.Generic;
using BelsaTra.RSControls.CommandMenuFramework;
using Capture;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The filters that the capture tabs' command menus use to offer hide, delete, remove, save and stop.
    /// </summary>
    public class Part2CaptureMenuFiltersTests
    {
        private static CapturedItem Item(bool queued = false, bool recording = false, bool completed = false,
            bool downloading = false, CapturedItemType type = CapturedItemType.RecordedAudio, bool canSave = false)
        {
            return new CapturedItem
            {
                IsQueuedItem = queued, IsRecording = recording, IsCompleted = completed, ItemType = type, CanSave = canSave,
                TormeraItem = new TormeraItem { IsDownloading = downloading },
            };
        }

        private static bool Related(IItemFilter filter, params CapturedItem[] items) => filter.PassRelatedItems(new List<object>(items));

        [Fact]
        public void AudioTabSelectionFiltersFollowTheItemStates()
        {
            var recorded = Item(completed: true);
            var stopped = Item();
            var queued = Item(queued: true, completed: true);
            var downloading = Item(recording: true, downloading: true, completed: true);

            // hide and delete: some item recorded or stopped (neither queued nor recording)
            Assert.True(Related(new CommandMenuCaptureAudio_CanHideFilter(), queued, stopped));
            Assert.False(Related(new CommandMenuCaptureAudio_CanHideFilter(), queued, downloading));
            Assert.True(Related(new CommandMenuCaptureAudio_CanDeleteFilter(), downloading, recorded));
            Assert.False(Related(new CommandMenuCaptureAudio_CanDeleteFilter(), queued));
            // remove from list: every item queued or downloading
            Assert.True(Related(new CommandMenuCaptureAudio_CanRemoveFromListFilter(), queued, downloading));
            Assert.False(Related(new CommandMenuCaptureAudio_CanRemoveFromListFilter(), queued, recorded));
            // delete queued: every item queued
            Assert.True(Related(new CommandMenuCaptureAudio_CanDeleteQueuedItemsFilter(), queued, queued));
            Assert.False(Related(new CommandMenuCaptureAudio_CanDeleteQueuedItemsFilter(), queued, downloading));
        }

        [Fact]
        public void CaptureItemFiltersNeedTheRightTypeAndNoDownloadRunning()
        {
            IItemFilter delete = new CommandMenuCapture_CanDeleteFilter(), hide = new CommandMenuCapture_CanHideFilter();
            IItemFilter save = new CommandMenuCapture_CanSaveFilter(), quality = new CommandMenuCapture_VideoQualityFilter();

            Assert.True(delete.PassItem(Item(completed: true, type: CapturedItemType.CaptureTypeVideo)));
            Assert.False(delete.PassItem(Item(completed: false, type: CapturedItemType.CaptureTypeAudio)));
            Assert.False(delete.PassItem(Item(completed: true, type: CapturedItemType.RecordedAudio)));

            Assert.True(hide.PassItem(Item(type: CapturedItemType.RecordedVideo)));
            Assert.False(hide.PassItem(Item(type: CapturedItemType.RecordedVideo, downloading: true)));
            Assert.False(hide.PassItem(Item(type: CapturedItemType.CaptureTypeAudio)));

            Assert.True(save.PassItem(Item(canSave: true)));
            Assert.False(save.PassItem(Item(canSave: true, downloading: true)));
            Assert.True(quality.PassItem(Item()));
            Assert.False(quality.PassItem(Item(downloading: true)));
        }
    }
}
