/*
 * Builds a pick video session preloaded with nine captured items in fixed states. The constructor
 * marks the session started and visible. initItems then replaces CapturedItems with a new
 * collection and adds items one to nine in order. Items four to nine set recording feedback fields
 * and call UpdateState, with inputs paired so the error, warning and past-problem variants differ
 * in one or two values. Finally the item count flags are set by hand and the first item becomes
 * FrontItem.
 */
using Capture;

using System;
using System.Collections.ObjectModel;
using System.Text;

namespace CytaRo

{
    // -------------------------------------------------------------
    // Class (just for the visual studio designer!)
    // -------------------------------------------------------------
    class PickVideoSession_Design : Capture.IPickVideoSession
    {
        /// <summary>
        /// Passes null to the base constructor and sets both flags before initItems fills the
        /// items.
        /// </summary>
        public PickVideoSession_Design()
            : base(null)
        {
            this.IsStarted = true;
            this.IsFeatureVisible = true;

            initItems();
        }

        /// <summary>
        /// Always reports muted; the setter discards the value, so a mute toggle bound here cannot
        /// change it.
        /// </summary>
        public override bool IsMuted
        {
            get { return true; }
            set { }
        }

        private void initItems()
        {
            // A new collection replaces whatever CapturedItems held before, so only the nine items
            // below end up in it.
            this.CapturedItems = new ObservableCollection<CapturedItem>();

            CapturedItem item1 = new CapturedItem_Design(1, "Not started item", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.1MB");
            item1.CoreItem.IsVideoWindowValid = true;
            this.CapturedItems.Add(item1);

            CapturedItem item2 = new CapturedItem_Design(2, "Started item", SolneTor.ProcessingStateType.Recording, "Rec 1.2MB");
            // Unlike item1, this item has IsVideoWindowValid false and gets a live thumbnail.
            item2.CoreItem.IsVideoWindowValid = false;

            System.Windows.Media.Imaging.BitmapImage bitmap2 = new System.Windows.Media.Imaging.BitmapImage();
            // UriSource has to be set between BeginInit and EndInit. EndInit starts loading, and a
            // remote address downloads in the background, so the thumbnail can show empty at
            // first.
            bitmap2.BeginInit();
            bitmap2.UriSource = new Uri("http://www.google.de/images/srpr/logo4w.png");
            bitmap2.EndInit();

            item2.CoreItem.PreviewLiveThumbnail = bitmap2;
            this.CapturedItems.Add(item2);

            CapturedItem item3 = new CapturedItem_Design(3, "Completed item", SolneTor.ProcessingStateType.Completed, "Rec 1.3MB");
            this.CapturedItems.Add(item3);

            CapturedItem item4 = new CapturedItem_Design(4, "ERROR: Buffer overflow", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.4MB");
            item4.CoreItem.TotalCompletedInfo = "1.4MB";
            // Items four and six share free buffers of 29 and differ only in dropped duration, 11
            // here against 9 in item six.
            item4.CoreItem.VideoRecordingFeedback.VideoBuffer_DroppedVideoDurationSec = 11;
            item4.CoreItem.VideoRecordingFeedback.VideoBuffer_FreeBuffersPercent = 29;
            // UpdateState is called after every feedback field is set, so it sees the complete set
            // of inputs.
            item4.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item4);

            CapturedItem item5 = new CapturedItem_Design(5, "ERROR: Encoder drop rate", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.5MB");
            item5.CoreItem.TotalCompletedInfo = "1.5MB";
            // Compared with item seven: dropped seconds are 11 against 9, and the overall rate of
            // 19 is below the current 23, where item seven has 24 above 15.
            item5.CoreItem.VideoRecordingFeedback.Encoder_OverallDroppedAndInsertedVideoFrameSec = 11;
            item5.CoreItem.VideoRecordingFeedback.Encoder_CurrentDroppedAndInsertedVideoFrameRate = 5;
            item5.CoreItem.VideoRecordingFeedback.OverallCapturedVideoFrameRate = 19.0;
            item5.CoreItem.VideoRecordingFeedback.CurrentCapturedVideoFrameRate = 23.0;
            item5.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item5);

            CapturedItem item6 = new CapturedItem_Design(6, "WARNING: Buffer overflow", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.6MB");
            item6.CoreItem.TotalCompletedInfo = "1.6MB";
            item6.CoreItem.VideoRecordingFeedback.VideoBuffer_DroppedVideoDurationSec = 9;
            item6.CoreItem.VideoRecordingFeedback.VideoBuffer_FreeBuffersPercent = 29;
            item6.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item6);

            CapturedItem item7 = new CapturedItem_Design(7, "WARNING: encoder drop rate", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.7MB");
            item7.CoreItem.TotalCompletedInfo = "1.7MB";
            item7.CoreItem.VideoRecordingFeedback.Encoder_OverallDroppedAndInsertedVideoFrameSec = 9;
            item7.CoreItem.VideoRecordingFeedback.Encoder_CurrentDroppedAndInsertedVideoFrameRate = 5;
            item7.CoreItem.VideoRecordingFeedback.OverallCapturedVideoFrameRate = 24.0;
            item7.CoreItem.VideoRecordingFeedback.CurrentCapturedVideoFrameRate = 15.0;
            item7.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item7);

            CapturedItem item8 = new CapturedItem_Design(8, "NORMAL WITH  PAST PROBLEMS: Buffer overflow", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.8MB");
            item8.CoreItem.TotalCompletedInfo = "1.8MB";
            item8.CoreItem.VideoRecordingFeedback.VideoBuffer_DroppedVideoDurationSec = 11;
            item8.CoreItem.VideoRecordingFeedback.VideoBuffer_FreeBuffersPercent = 31;
            // Same dropped duration as item four, but free buffers are 31 instead of 29 and the
            // issue count is 2.
            item8.CoreItem.VideoRecordingFeedback.VideoBuffer_IssueCount = 2;
            item8.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item8);

            CapturedItem item9 = new CapturedItem_Design(9, "NORMAL WITH  PAST PROBLEMS: Encoder drop rate", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.9MB");
            item9.CoreItem.TotalCompletedInfo = "1.9MB";
            item9.CoreItem.VideoRecordingFeedback.Encoder_OverallDroppedAndInsertedVideoFrameSec = 11;
            item9.CoreItem.VideoRecordingFeedback.Encoder_CurrentDroppedAndInsertedVideoFrameRate = 3;
            item9.CoreItem.VideoRecordingFeedback.OverallCapturedVideoFrameRate = 24.0;
            item9.CoreItem.VideoRecordingFeedback.CurrentCapturedVideoFrameRate = 15.0;
            // UpdateState runs twice: first with current rate 15 against overall 24, as in item
            // seven, then with both at 24, so the feedback sees a dip followed by a return.
            item9.CoreItem.VideoRecordingFeedback.UpdateState();
            item9.CoreItem.VideoRecordingFeedback.OverallCapturedVideoFrameRate = 24.0;
            item9.CoreItem.VideoRecordingFeedback.CurrentCapturedVideoFrameRate = 24.0;
            item9.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item9);

            // The count flags are set directly, not derived; with nine items they read as has
            // items, not one, many.
            this.HasItems = true;
            this.HasOneItem = false;
            this.HasManyItems = true;

            // FrontItem is item1, the first item added.
            this.FrontItem = item1;
        }
        
    }
}
