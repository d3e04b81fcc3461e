// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.FileEditor.Video
{
    public partial class EditVideoPpqJob
    {
        public static TormeraComponents.FileEditor.Video.FakeOptions FakeOptions { get; set; }
    }

    public partial class FileHistory
    {
        public string Message { get; set; }

        public System.DateTime DateTime { get; set; }

        public int GetHistoryType(out bool forSFE, out object value)
        {
            forSFE = default;
            value = default;
            return default;
        }
    }

    public partial class VideoEditorData
    {
        public enum ChangeTypes
        {
            Encoded,
            Crop,
            CutAndCrop,
            Cut,
        }
    }

    public partial class FakeOptions
    {

        public bool ChangeAudioError { get; set; }

        public bool SubtitlesError { get; set; }

        public bool BoostSpeechError { get; set; }

        public bool CutError { get; set; }

        public Capture.SpeechBoostMode SpeechBoostMode { get; set; }

        public bool CutVideoIntervals { get; set; }
        public TormeraComponents.FileEditor.Video.VideoAdIntervals VideoAdIntervals { get; set; }
    }


    public partial class VideoAdIntervals
    {

        public string Select(System.Func<object, string> arg1)
        {
            return default;
        }
        public int Count { get; set; }
    }

}
