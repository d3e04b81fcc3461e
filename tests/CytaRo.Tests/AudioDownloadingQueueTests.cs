/*
 * Checks the audio queue's link previewer, which raises its cancel event on every stop and reports
 * empty text as an item without info. Also checks how the queue helper relates links to a
 * recording source key.
 */
using Capture;
using CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue;
using TormeraCapture.Shared.DownloadLinks;
using Xunit;

namespace CytaRo.Tests
{
    public class AudioDownloadingQueueLinksPreviewerTests
    {
        [Fact]
        public void StopRaisesCanceledWhetherNothingRanOrARunHasFinished()
        {
            var previewer = new AudioDownloadingQueueLinksPreviewer(new KernelCaptureDataModel());
            int canceled = 0;
            previewer.OnOperationCanceled += () => canceled++;

            // This first stop comes before any start, so there is no run to cancel, yet the event
            // still fires once.
            previewer.StopAsync();
            Assert.Equal(1, canceled);

            // Empty text is reported as a blank item; the finished run leaves a disposed token
            // source, whose cancel error is swallowed before the event is raised.
            DragAndDropItem reported = null;
            previewer.OnInformationReceived += item => reported = item;
            // Wait blocks until the run ends, so the stop below meets a finished run rather than a
            // running one.
            previewer.StartAsync(string.Empty).Wait();
            Assert.NotNull(reported);
            Assert.Null(reported.Info);

            previewer.StopAsync();
            Assert.Equal(2, canceled);
        }
    }

    public class AudioDownloadingQueueHelperTests
    {
        [Fact]
        public void QueuedLinkWithoutSourceKeyIsNotRelated()
        {
            var selector = new CaptureRecordingModeSelector { RecordingSourceKey = "site.audio" };
            // The link counts as related even though it differs from the key in letter case and
            // after the dot, while a null link does not.
            Assert.True(AudioDownloadingQueueHelper.IsRelatedItem(selector, "Site.link"));
            Assert.False(AudioDownloadingQueueHelper.IsRelatedItem(selector, null));
        }
    }
}
