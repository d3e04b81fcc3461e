// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Capture
{
    /// <summary>The kernel's save-all video session: nothing captured, never started.</summary>
    public partial class KernelSaveAllVideoSession : VideoSession, ISaveAllVideoSession
    {
        public void ResetSession() { }
        void ISaveAllVideoSession.SetSessionEvents(System.Action saveAllVideoSessionStarted, System.Action saveAllVideoSessionFinished) { SetSessionEvents(saveAllVideoSessionStarted, saveAllVideoSessionFinished); }
        public System.Collections.ObjectModel.ObservableCollection<Capture.CapturedItem> CapturedItems { get; set; } = new System.Collections.ObjectModel.ObservableCollection<Capture.CapturedItem>();
    }

    /// <summary>The kernel's pick-video session: nothing picked, never started.</summary>
    public partial class KernelPickVideoSession : VideoSession, IPickVideoSession
    {
        public void ResetSession() { }
        void IPickVideoSession.SetSessionEvents(System.Action pickVideoSessionStarted, System.Action pickVideoSessionFinished) { SetSessionEvents(pickVideoSessionStarted, pickVideoSessionFinished); }
        public Capture.CapturedItems CapturedItems { get; set; } = new Capture.CapturedItems();
        public BelsaTra.Utils.PickedLiveStreamingVideoItemMonitor PickedLiveStreamingItemMonitor { get; set; } = new BelsaTra.Utils.PickedLiveStreamingVideoItemMonitor();
        public bool WorkingInLiveStemingMode { get; set; }
    }

    /// <summary>The kernel's screen recording session (automatic or manual): not recording, nothing detected.</summary>
    public partial class KernelRecordScreenVideoSession : VideoSession, IRecordScreenVideoSession
    {
        public bool IsRecording() { return false; }
        public bool HasRecordingStalled() { return false; }
        public bool HasRecordingReachedMaxDuration() { return false; }
        public bool HasDetectedPlayback() { return false; }
        public Capture.RecordScreenVideoSessionState State { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public void Finish() { }
        public void SetVideoDetectionMinLeft(int minLeft) { }
        public void SetVideoDetectionMinTop(int minTop) { }
        public event System.Action VideoDetectionEnded;
        public event System.Action VideoDetectionStarted;
        Capture.DataModelInfo7 IRecordScreenVideoSession.DataModel { get; set; } = new Capture.DataModelInfo7();
        void IRecordScreenVideoSession.SetSessionEvents(System.Action recordScreenVideoSessionStarted, System.Action recordScreenVideoSessionFinished) { SetSessionEvents(recordScreenVideoSessionStarted, recordScreenVideoSessionFinished); }
        public bool IsRegularScreenRecording { get; set; }
        public void cancelAutoStopTimer() { }
        public void activateAutoStopTimer() { }
        public void editAutoStopTimer() { }
        public void DetectVideo() { }
        public bool WaitForSound { get; set; }
        public void removeVideoDetectionEvents(System.Action videoDetectionStarted, System.Action videoDetectionEnded) { }
        public void addVideoDetectionEvents(System.Action videoDetectionStarted, System.Action videoDetectionEnded) { }
        public Capture.IRecordScreenVideoSticker Sticker { get; set; } = new Capture.KernelRecordScreenVideoSticker();
        public object SystemStats { get; set; }
        object IRecordScreenVideoSession.CurrentSessionInfo { get; set; }
    }

    /// <summary>The kernel's screen recording sticker: hidden, unlocked, over an empty area.</summary>
    public partial class KernelRecordScreenVideoSticker : IRecordScreenVideoSticker
    {
        public BelsaTra.Utils.IVideoStickerFrame Frame { get; set; } = new KernelVideoStickerFrame();
        public Capture.Area Area { get; set; } = new Capture.Area();
        public bool IsMinimalistic { get; set; }
        public BelsaTra.Utils.IVideoStickerHeader Header { get; set; } = new KernelVideoStickerHeader();
        public int BorderThickness { get; set; }
        public bool IsAlert { get; set; }
        public bool IsLocked { get; set; }
        public bool IsVisible { get; set; }
        public event System.Action LocationChanged;
        public event System.Action<bool> IsVisibleChanged;
        public BelsaTra.Utils.IVideoStickerHeader MinimalisticHeader { get; set; } = new KernelVideoStickerHeader();
        public BelsaTra.Utils.IVideoStickerHeader FullFeaturedHeader { get; set; } = new KernelVideoStickerHeader();
    }

    /// <summary>The kernel's sticker frame: not shown.</summary>
    public partial class KernelVideoStickerFrame : BelsaTra.Utils.IVideoStickerFrame
    {
        public bool IsVisible { get; set; }
        public void Close() { }
        public void SetTopmost() { }
        public void Open() { }
    }

    /// <summary>The kernel's sticker header: attached, at no position.</summary>
    public partial class KernelVideoStickerHeader : BelsaTra.Utils.IVideoStickerHeader
    {
        public bool IsDetached { get; set; }
        public void Minimize() { }
        public int Top { get; set; }
        public int Left { get; set; }
        public void RestorePosition() { }
        public int GetScaledBackY(int arg1) { return arg1; }
        public int Height { get; set; }
        public int Width { get; set; }
    }
}

namespace TormeraCapture
{
    public partial class CaptureVideoDataModelBase
    {
        /// <summary>The four video sessions are kept objects, as the kernel's model holds them.</summary>
        public CaptureVideoDataModelBase()
        {
            SaveAllVideoSession = new Capture.KernelSaveAllVideoSession();
            PickVideoSession = new Capture.KernelPickVideoSession();
            RecordScreenAutoVideoSession = new Capture.KernelRecordScreenVideoSession();
            RecordScreenManualVideoSession = new Capture.KernelRecordScreenVideoSession();
        }

        /// <summary>The kept session of each of the four methods.</summary>
        public override Capture.CaptureSession GetCaptureSession(Capture.CaptureSessionMethod sessionType)
        {
            switch (sessionType)
            {
                case Capture.CaptureSessionMethod.SaveAll: return (Capture.CaptureSession)SaveAllVideoSession;
                case Capture.CaptureSessionMethod.PickVideo: return (Capture.CaptureSession)PickVideoSession;
                case Capture.CaptureSessionMethod.RecordScreenAuto: return (Capture.CaptureSession)RecordScreenAutoVideoSession;
                case Capture.CaptureSessionMethod.RecordScreenManual: return (Capture.CaptureSession)RecordScreenManualVideoSession;
                default: return base.GetCaptureSession(sessionType);
            }
        }
    }
}
