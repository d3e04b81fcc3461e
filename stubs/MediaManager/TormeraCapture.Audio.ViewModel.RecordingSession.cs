// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Audio.ViewModel.RecordingSession
{

    public partial class AudioRecording
    {
    }

    public partial class AudioSiteHintSettings
    {

        public double CustomSpeed { get; set; }

        public int RecommendedSpeed { get; set; }

        public int AccurateSpeed { get; set; }

        public bool IsRecommendedRecordingSpeed { get; set; }

        public bool IsNormalRecordingSpeed { get; set; }

        public uint StudioQualitySampleRate { get; set; }

        public bool IsStudioQualityEnabled { get; set; }

        public int QualityProfileId { get; set; }
        public bool IsOptimizedForAudiobooksEnabled { get; set; }
    }



}
