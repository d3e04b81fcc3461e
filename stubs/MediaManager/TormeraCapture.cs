// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture
{
    public partial class CaptureVideoDataModelBase
    {

        public object InternalRecording { get; set; }

        public Capture.CaptureSession ActiveSession { get; set; }

        public void UpdateItemsStatus()
        {
        }

        public void ApplyCurrentFilters()
        {
        }

        public Capture.CaptureRecordingModeSelector RecordingModeSelector { get; set; } = new Capture.CaptureRecordingModeSelector();

        public void SetInternalRecording(InternalVideoRecordingViewModel internalRecording)
        {
            InternalRecording = internalRecording;
        }

        public void SetCaptureOperation(VideoRecordingOperation videoRecording)
        {
        }

        public void SetSiteHintManager(TormeraCapture.Shared.SiteHint.SiteHintManager siteHintManager)
        {
        }

        public TormeraCapture.Shared.AudioVideoRecording.Model.VideoQueuedRecordingViewModel QueuedMode { get; set; } = new TormeraCapture.Shared.AudioVideoRecording.Model.VideoQueuedRecordingViewModel();

        public TormeraCapture.VideoRecording VideoRecording { get; set; }
        public TormeraCapture.RecordingItems RecordingItems { get; set; } = new TormeraCapture.RecordingItems();

        private Capture.ActiveVideoPanel activePanel;
        public Capture.ActiveVideoPanel ActivePanel { get { return activePanel; } set { activePanel = value; RaisePropertyChanged(nameof(ActivePanel)); } }

        public Capture.CaptureVideoRecordingMode RecordingMode { get; set; }

        public void SetPluginsManager(object pluginsViewModel)
        {
        }

        public object HasVisibleItems { get; set; }
    }

    public partial class CommonUserSettings
    {
        public static TormeraCapture.CommonUserSettings Instance { get; set; } = new TormeraCapture.CommonUserSettings();

        public void EnableAdultContent()
        {
        }

        public bool ShowAdultContent { get; set; }
    }


    public partial class RecordingItems
    {

        public bool HasQueuedItems { get; set; }
        public TormeraCapture.QueuedItems QueuedItems { get; set; } = new TormeraCapture.QueuedItems();

        public void RemovedQueuedItems(object arg1)
        {
        }
    }

    public partial class VideoRecording
    {
        public string DetectedSiteUrl { get; set; }
    }


    public partial class QueuedItems : System.Collections.ObjectModel.ObservableCollection<Capture.CapturedItem>
    {
    }


}

namespace TormeraCapture.Audio
{
    public partial class CaptureAudioSettings
    {
        public static TormeraCapture.Audio.CaptureAudioSettings Instance { get; } = new TormeraCapture.Audio.CaptureAudioSettings();

        public bool ShowWebAddressForWebView2 { get; set; }
    }

}
