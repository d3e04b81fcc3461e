// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace PluginVm
{
    public partial class Categories
    {

        public static global::PluginVm.Categories Anime { get; set; }
        public static global::PluginVm.Categories General { get; set; }
    }

    public enum PluginType
    {
        SpeechToText,
        VoiceActivityDetection,
        StemSplitter,
        SampleRateConverter,
        FaceRestorator,
        FaceDetector,
        ColorCorrector,
        FPSMultiplier,
        VideoUpscaler,
        Vad,
        speechToTextSentences,
    }

    public partial class InstallProgress
    {
    }

    public partial class IsInstalledToken
    {
    }

}
