/*
 * Abstract base for the auto and manual design sessions, which differ only in the autoDetectVideo
 * value passed through. The constructor marks the session started and visible, attaches a design
 * sticker, and sets one item with a live thumbnail as Item. Every state and auto-stop timer
 * property returns true at once, onStateChanged has no body, and the max-duration and stall checks
 * always return false.
 */
using System;

using Capture;

namespace CytaRo
{
    // -------------------------------------------------------------
    // Class (just for the visual studio designer!)
    // -------------------------------------------------------------
    abstract class RecordScreenVideoSession_Design : IRecordScreenVideoSession
    {
        public RecordScreenVideoSession_Design(bool autoDetectVideo)
            : base(null, autoDetectVideo)
        {
            this.IsFeatureVisible = true;
            this.IsStarted = true;

            // The sticker builds its own RecordScreenVideoArea_Design, so the session reaches a
            // fixed area through it.
            Sticker = new RecordScreenVideoSticker_Design();    // better do only at construction!

            CapturedItem item1 = new CapturedItem_Design(1, "An item", SolneTor.ProcessingStateType.PreProcessing, "Rec 19:03");
            item1.CoreItem.IsVideoWindowValid = false;
            
            System.Windows.Media.Imaging.BitmapImage bitmap2 = new System.Windows.Media.Imaging.BitmapImage();
            bitmap2.BeginInit();
            bitmap2.UriSource = new Uri("http://www.google.de/images/srpr/logo4w.png");
            // EndInit starts loading the image set up between BeginInit and EndInit. A remote
            // address loads in the background, so the thumbnail can be blank until it arrives.
            bitmap2.EndInit();
            item1.CoreItem.PreviewLiveThumbnail = bitmap2;

            Item = item1;

            this.AutoStopRecordingInMinutes = 666;            
        }
        // -------------------------------------------------------------
        // IWindow
        // -------------------------------------------------------------
        public override double MaxStickerWindowHeight
        {
            // A fixed upper bound for the sticker window height.
            get { return 1000; }
        }

        // -------------------------------------------------------------
        // States
        // -------------------------------------------------------------        
        public override bool IsState_Init
        {
            // All seven state flags report true together, so nothing here makes the states
            // exclusive.
            get { return true; }
        }

        public override bool IsState_AutoSetup
        {
            get { return true; }
        }

        public override bool IsState_ManualSetup
        {
            get { return true; }
        }

        public override bool IsState_Detecting
        {
            get { return true; }
        }

        public override bool IsState_Recording
        {
            get { return true; }
        }

        public override bool IsState_Finalizing
        {
            get { return true; }
        }

        public override bool IsState_Cleanup
        {
            get { return true; }
        }


        // -------------------------------------------------------------
        // Extended states
        // ------------------------------------------------------------- 
        public override bool IsAutoStopTimer_Off
        {
            // The three timer flags are likewise all true at the same time.
            get { return true; }
        }

        public override bool IsAutoStopTimer_Editing
        {
            get { return true; }
        }

        public override bool IsAutoStopTimer_On
        {
            get { return true; }
        }

        // -------------------------------------------------------------
        // State handling
        // -------------------------------------------------------------        
        protected override void onStateChanged()
        {
        }

        // -------------------------------------------------------------
        // Capture events
        // -------------------------------------------------------------        
        public override bool HasRecordingReachedMaxDuration()
        {
            // Both checks return false, so recording never counts as having hit its maximum or
            // stalled.
            return false;
        }

        public override bool HasRecordingStalled()
        {
            return false;
        }

    }

}
