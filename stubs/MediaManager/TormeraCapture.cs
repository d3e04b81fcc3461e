// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture
{
    public partial class CaptureVideoDataModelBase
    {

        public object InternalRecording { get; set; }

        public object ActiveSession { get; set; }

        public void UpdateItemsStatus()
        {
        }

        public void ApplyCurrentFilters()
        {
        }

        public Capture.CaptureRecordingModeSelector RecordingModeSelector { get; set; }

        public void SetInternalRecording(InternalVideoRecordingViewModel internalRecording)
        {
        }

        public void SetCaptureOperation(VideoRecordingOperation videoRecording)
        {
        }

        public void SetSiteHintManager(TormeraCapture.Shared.SiteHint.SiteHintManager siteHintManager)
        {
        }

        public TormeraCapture.Shared.AudioVideoRecording.Model.VideoQueuedRecordingViewModel QueuedMode { get; set; }

        public TormeraCapture.VideoRecording VideoRecording { get; set; }
        public TormeraCapture.RecordingItems RecordingItems { get; set; }

        public Capture.ActiveVideoPanel ActivePanel { get; set; }

        public Capture.CaptureVideoRecordingMode RecordingMode { get; set; }

        public void SetPluginsManager(object pluginsViewModel)
        {
        }

        public object HasVisibleItems { get; set; }
    }

    public partial class CommonUserSettings
    {
        public static TormeraCapture.CommonUserSettings Instance { get; set; }

        public void EnableAdultContent()
        {
        }

        public bool ShowAdultContent { get; set; }
    }

    public partial class LogHelper
    {

        public static void Error(string arg1, string arg2, string arg3)
        {
        }
        public static void Info(string arg1, string arg2, string arg3)
        {
        }
    }

    public partial class Video
    {

        public partial class Model
        {

        public partial class RecordScreen
        {
        }

        public partial class RecordingSession
        {
        public partial class Advanced
        {
        }
        }

        public partial class QueuedRecording
        {
        }

        public partial class OrganizedRecording
        {
        }

        public partial class InternalRecording
        {
        }
        public partial class VideoRecording
        {

        public partial class Speed
        {
        }

        public enum AutoRecordingMode
        {
        AutostopAfterTime,
        }
        public partial class RecordingResolution
        {
        }
        }
        }

        public partial class ViewModel
        {

        public partial class InfoBox
        {
        }

        public partial class ToolBar
        {
        public partial class SitesFactory
        {
        }
        }

        public partial class RecordingSession
        {
        }

        public partial class QueueRecording
        {
        }

        public partial class InternalVideoRecording
        {
        }

        public partial class LinkDownloading
        {
        }

        public partial class PerformanceTesting
        {
        }

        public partial class Search
        {
        }

        public partial class InternalRecording
        {
        }
        public partial class VideoRecording
        {
        public partial class VideoRecordingController
        {
        }
        }
        }
        public static TormeraCapture.CaptureVideoSettings CaptureVideoSettings { get; set; }
    }

    public partial class CaptureVideoSettings
    {
        public TormeraCapture.CaptureVideoSettings Instance { get; set; }

        public bool ShowWebAddressForWebView2 { get; set; }
    }

    public partial class RecordingItems
    {

        public bool HasQueuedItems { get; set; }
        public TormeraCapture.QueuedItems QueuedItems { get; set; }

        public void RemovedQueuedItems(object arg1)
        {
        }
    }

    public partial class VideoRecording
    {
        public string DetectedSiteUrl { get; set; }
    }


    public partial class QueuedItems
    {
    }


    public class Audio
    {

        public static TormeraCapture.CaptureAudioSettings CaptureAudioSettings { get; set; }
        public static TormeraCapture.CaptureAudioSettingsDialogInfo CaptureAudioSettingsDialog { get; set; }
    }


    public class CaptureAudioSettings
    {
        public TormeraCapture.CaptureAudioSettings Instance { get; set; }

        public bool ShowWebAddressForWebView2 { get; set; }
    }

    public class CaptureAudioSettingsDialogInfo
    {
        public void Execute(bool arg1)
        {
        }
    }

}
