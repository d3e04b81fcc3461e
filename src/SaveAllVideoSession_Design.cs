/*
 * Builds a save-all video session preloaded with nine captured items and sample session data. The
 * constructor marks the session started and visible, calls initItems, then sets HasItems. It fills
 * CurrentSessionInfo with site data, instructions and a browser list, raises a performance issue
 * flag on a shared status singleton, and attaches random performance data. initItems adds to
 * CapturedItems as it stands rather than creating a new collection, and its feedback inputs for
 * items four to nine match those of the pick session design.
 */
using Capture;

using System;
using System.Text;

namespace CytaRo

{
    // -------------------------------------------------------------
    // Class (just for the visual studio designer!)
    // -------------------------------------------------------------
    class SaveAllVideoSession_Design : Capture.ISaveAllVideoSession
    {
        public SaveAllVideoSession_Design()
            : base(null)
        {
            this.IsStarted = true;
            this.IsFeatureVisible = true;

            initItems();
            
            // Only HasItems is set here; HasOneItem and HasManyItems are not set in this class.
            this.HasItems = true;
            
            // The site data record takes a name, an empty string, the SwitchToVideoWindow method
            // and a domain; Instructions holds an embedded line break.
            this.CurrentSessionInfo = new SiteSessionInfo(new Capture.Server_CaptureSiteData("NetFlix", string.Empty, CaptureSessionMethod.SwitchToVideoWindow, "netflix.com"));
            this.CurrentSessionInfo.Instructions = "Note:\nThis you should note.";
            this.CurrentSessionInfo.UnprotectedBrowsersList = "Edge, Chrome, Firefox";

            // This writes to MainWndStatus.Instance, a single shared object, so constructing this
            // session sets the performance issue flag for every other reader of that status too.
            TormeraComponents.MainWndStatus.Instance.CaptureSession_PerformanceIssue = true;
            // PerformanceInfo_Design fills its lists with random values, so the data shown here is
            // random.
            this.PerformanceInfo = new PerformanceInfo_Design();           
        }

        /// <summary>
        /// Always reports muted and ignores assignments.
        /// </summary>
        public override bool IsMuted
        {
            get { return true; }
            set { }
        }

        private void initItems()
        {
            // Only item1 uses CapturedItem_WithWarnings, so it alone carries the hooking frame
            // rate values from CaptureCoreItem_WithWarnings.
            CapturedItem item1 = new CapturedItem_WithWarnings(1, "1 The first video", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.1MB");
            System.Windows.Media.Imaging.BitmapImage bitmap1 = new System.Windows.Media.Imaging.BitmapImage();
            bitmap1.BeginInit();
            bitmap1.UriSource = new Uri("http://www.google.de/images/srpr/logo4w.png");
            bitmap1.EndInit();
            item1.CoreItem.PreviewLiveThumbnail = bitmap1;
            this.CapturedItems.Add(item1);

            CapturedItem item2 = new CapturedItem_Design(2, "2 The second video", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.2MB");
            // The same BitmapImage instance serves as the thumbnail for item1 and item2, so both
            // show one loaded image.
            item2.CoreItem.PreviewLiveThumbnail = bitmap1;
            this.CapturedItems.Add(item2);
            
            CapturedItem item3 = new CapturedItem_Design(3, "3 The third video with a very long description that should get truncated", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.3MB");
            // Created as PreProcessing, then switched to Completed through TormeraItem, with a
            // completed size of 1.3MB.
            item3.TormeraItem.ProcessingState = SolneTor.ProcessingStateType.Completed;
            item3.CoreItem.TotalCompletedInfo = "1.3MB";
            this.CapturedItems.Add(item3);

            CapturedItem item4 = new CapturedItem_Design(4, "4 ERROR: Buffer overflow", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.4MB");
            item4.CoreItem.TotalCompletedInfo = "1.4MB";
            // Buffer inputs match item six except the dropped duration, 11 here against 9.
            item4.CoreItem.VideoRecordingFeedback.VideoBuffer_DroppedVideoDurationSec = 11;
            item4.CoreItem.VideoRecordingFeedback.VideoBuffer_FreeBuffersPercent = 29;
            item4.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item4);

            CapturedItem item5 = new CapturedItem_Design(5, "5 ERROR: Encoder drop rate", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.5MB");
            item5.CoreItem.TotalCompletedInfo = "1.5MB";
            // Against item seven: dropped seconds are 11 versus 9, overall rate 19 versus 24, and
            // current rate 23 versus 15.
            item5.CoreItem.VideoRecordingFeedback.Encoder_OverallDroppedAndInsertedVideoFrameSec = 11;
            item5.CoreItem.VideoRecordingFeedback.Encoder_CurrentDroppedAndInsertedVideoFrameRate = 5;
            item5.CoreItem.VideoRecordingFeedback.OverallCapturedVideoFrameRate = 19.0;
            item5.CoreItem.VideoRecordingFeedback.CurrentCapturedVideoFrameRate = 23.0;
            item5.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item5);

            CapturedItem item6 = new CapturedItem_Design(6, "6 WARNING: Buffer overflow", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.6MB");
            item6.CoreItem.TotalCompletedInfo = "1.6MB";
            item6.CoreItem.VideoRecordingFeedback.VideoBuffer_DroppedVideoDurationSec = 9;
            item6.CoreItem.VideoRecordingFeedback.VideoBuffer_FreeBuffersPercent = 29;
            item6.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item6);

            CapturedItem item7 = new CapturedItem_Design(7, "7 WARNING: encoder drop rate", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.7MB");
            item7.CoreItem.TotalCompletedInfo = "1.7MB";
            item7.CoreItem.VideoRecordingFeedback.Encoder_OverallDroppedAndInsertedVideoFrameSec = 9;
            item7.CoreItem.VideoRecordingFeedback.Encoder_CurrentDroppedAndInsertedVideoFrameRate = 5;
            item7.CoreItem.VideoRecordingFeedback.OverallCapturedVideoFrameRate = 24.0;
            item7.CoreItem.VideoRecordingFeedback.CurrentCapturedVideoFrameRate = 15.0;
            item7.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item7);
            
            CapturedItem item8 = new CapturedItem_Design(8, "8 NORMAL WITH  PAST PROBLEMS: Buffer overflow", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.8MB");
            item8.CoreItem.TotalCompletedInfo = "1.8MB";
            item8.CoreItem.VideoRecordingFeedback.VideoBuffer_DroppedVideoDurationSec = 11;
            // Free buffers are 31 rather than the 29 in items four and six, plus an issue count of
            // 2.
            item8.CoreItem.VideoRecordingFeedback.VideoBuffer_FreeBuffersPercent = 31;
            item8.CoreItem.VideoRecordingFeedback.VideoBuffer_IssueCount = 2;
            item8.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item8);

            CapturedItem item9 = new CapturedItem_Design(9, "9 NORMAL WITH  PAST PROBLEMS: Encoder drop rate", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.9MB");
            item9.CoreItem.TotalCompletedInfo = "1.9MB";
            item9.CoreItem.VideoRecordingFeedback.Encoder_OverallDroppedAndInsertedVideoFrameSec = 11;
            item9.CoreItem.VideoRecordingFeedback.Encoder_CurrentDroppedAndInsertedVideoFrameRate = 3;
            item9.CoreItem.VideoRecordingFeedback.OverallCapturedVideoFrameRate = 24.0;
            item9.CoreItem.VideoRecordingFeedback.CurrentCapturedVideoFrameRate = 15.0;
            // UpdateState runs first with current rate 15 below overall 24, then again once both
            // are 24, so the feedback sees a drop and then a return.
            item9.CoreItem.VideoRecordingFeedback.UpdateState();
            item9.CoreItem.VideoRecordingFeedback.OverallCapturedVideoFrameRate = 24.0;
            item9.CoreItem.VideoRecordingFeedback.CurrentCapturedVideoFrameRate = 24.0;
            item9.CoreItem.VideoRecordingFeedback.UpdateState();
            this.CapturedItems.Add(item9);
        }
    }
}
