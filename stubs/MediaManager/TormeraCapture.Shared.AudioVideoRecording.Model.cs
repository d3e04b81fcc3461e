// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.AudioVideoRecording.Model
{
    public partial class DirectVideoLinkInterceptor
    {

        public DirectVideoLinkInterceptor(TormeraCapture.CaptureVideoDataModelBase captureVideoDataModel, VideoRecordingOperation videoRecording)
        {
        }
        public DirectVideoLinkInterceptor()
        {
        }
    }

    public partial class OptionGroup
    {
        public TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOptionType Type { get; set; }
    }

    public partial class OptionViewer
    {
        public TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOptionType Type { get; set; }
    }

    public enum RecordingControllerState
    {
        FailedToStart,
        DefaultStart,
        ChooseAndStart,
        Performance,
        Failed,
        Paused,
        Idle,
        Recording,
        AudioVideoControllerStateFailedToStart,
        AudioVideoControllerStateDefaultSettingsAvailable,
        AudioVideoControllerStateChooseSettingsRequired,
    }

    public enum RecordingMethodType
    {
        ScreenRecording,
        GenericWindowCapture_multiple,
        GenericWindowCapture,
        SpecificDevice,
        WasapiLoopbackCapture,
    }

    public partial class RecordingOption<T>
    {
        public T Value { get; set; }
    }

    public enum RecordingOptionType
    {
        VideoQuality,
        RecordingBrowser,
        VideoRecordingOtherSourceType,
        VideoRecordingCatchType,
        VideoRecordingSubtitles,
        VideoAudio,
        VideoEpisodeSplitting,
        VideoAutodetectFramerate,
        VideoEncoding,
        VideoSoundMode,
        VideoAdsMode,
        VideoResolutionLimits,
        VideoForceFullHD,
        VideoSpeed,
        AudioRetrievingMode,
        AudioQuality,
        AudioContent,
        AudioSpeed,
    }

    public partial class RecordingOptionViewer<T>
    {
        public System.Collections.Generic.List<TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOption<T>> RecordingOptions { get; } = new System.Collections.Generic.List<TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOption<T>>();

        /// <summary>The selected option, held so that the viewer can announce its changes.</summary>
        public TormeraCapture.Shared.AudioVideoRecording.Model.SelectedRecordingOptionHolder<T> SelectedRecordingOption { get; } = new TormeraCapture.Shared.AudioVideoRecording.Model.SelectedRecordingOptionHolder<T>();

        public void OnIncludedOptionSelected(TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOption<T> recordingOption)
        {
        }
        public void OnOptionSelected(TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOption<T> selectedOption)
        {
        }
    }

    public partial class RecordingSoundTypeOption
    {
    }

    public enum RecordingSourceState
    {
        CannotBeHooked,
        TryAgain,
        ItIsInstalled,
        RestartNeeded,
        StartNeeded,
        Configured,
    }

    public partial class SharedRecordingMethod
    {
    }

    public partial class SharedRecordingSource
    {
    }

    public partial class VideoQueuedRecordingViewModel
    {

        public object GetTargetSessionInfo()
        {
            return default;
        }
    }

    public partial class SelectedRecordingOptionHolder<T>
    {
        public TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOption<T> Value { get; set; }
    }

}
