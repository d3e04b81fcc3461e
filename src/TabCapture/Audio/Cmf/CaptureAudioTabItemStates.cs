/*
 * Sorts a captured item into a display state using its queued, recording and completed flags and,
 * while it records, the downloading or caching flag of its inner item. The queued flag wins: every
 * predicate except IsQueuedItem returns false for a queued item. Recorded and stopped differ only
 * by the completed flag.
 */
namespace CytaRo.TabCapture.Audio.Cmf
{
    using Capture;

    public static class CaptureAudioTabItemStates
    {
        public static bool IsQueuedItem(CapturedItem item)
        {
            return item.IsQueuedItem;
        }

        public static bool IsRecordedItem(CapturedItem item)
        {
            return !item.IsQueuedItem && !item.IsRecording && item.IsCompleted;
        }

        public static bool IsStoppedItem(CapturedItem item)
        {
            return !item.IsQueuedItem && !item.IsRecording && !item.IsCompleted;
        }

        public static bool IsDownloadingItem(CapturedItem item)
        {
            return !item.IsQueuedItem && item.IsRecording && item.TormeraItem.IsDownloading;
        }

        public static bool IsCatchingItem(CapturedItem item)
        {
            return !item.IsQueuedItem && item.IsRecording && item.TormeraItem.IsCaching;
        }
    }
}
