// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.BoostSpeech
{
    public partial class BoostSpeechProfile
    {
        public static System.Collections.Generic.List<BoostSpeechProfile> Profiles { get; } = new System.Collections.Generic.List<BoostSpeechProfile>();
    }

    public partial class Improver
    {
        public static object GetBoostLevel(object boostMode)
        {
            return default;
        }
    }

    public partial class ImproverParams
    {
        public Capture.SpeechBoostMode BoostMode { get; set; }

        public object SourceStreamIndex { get; set; }
    }
}
