// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace SolneTor
{
    public partial class CoverDialog
    {
        public void ShowDialog()
        {
        }
    }

    public enum EFragmentType
    {
        Credits,
        Recap,
        Intro,
        Ad,
        ad,
    }

    public partial class FragmentToSkip
    {

        public object title { get; set; }

        public double endTime { get; set; }
        public double startTime { get; set; }
    }

    public partial interface IPPQItem
    {
    }

    public enum IconType
    {
        Stop,
    }

    public partial class ManagedSolneTortate
    {
    }

    public enum ProcessingStateType
    {
        Recording,
        Converted,
        None,
        CAPTURED,
        STARTED,
        WAITING_TO_START,
        Completed,
        PreProcessing,
        Inactive,
        Warning,
        End,
    }

    public partial class SingleStationDataModel
    {

        public SingleStationDataModel(object arg1)
        {
        }

        public SingleStationDataModel()
        {
        }

        public virtual bool IsNewsTabSelected { get; set; }

        public virtual bool IsSuggestionsTabSelected { get; set; }

        public virtual bool IsPlaylistsTabSelected { get; set; }
        public virtual bool IsShowsTabSelected { get; set; }
    }

    public enum SourceType
    {
        TV,
        VideoHooking,
        SearchResult,
        StreamRecorder,
        ConvertProtectedFile,
        RippedWish,
        PodCast,
        StreamCatch,
        Surf_n_Catch,
        AutoRip,
        ConvertFile,
        AutoLoad,
        MusicSearch,
        CaptureMusic_MergeTitles,
        CaptureMusic_Normal,
        TUNEIN_LIBRARY,
        TUNEIN,
        AUTOLOAD,
        OnlineTv,
        RecordScreenshot,
        Audiochart,
        RecordVideoOnline,
        ScreenCapture,
        ScreenRecord,
        RecordAudio,
        DvdRip,
        Wishes,
        Radio,
        Converter,
        MediaKit,
        Search,
        Youtube,
        Unknown,
        Protocol,
    }

    public partial class TormeraItemData
    {

        public TormeraItemData(SolneTor.SourceType unknown)
        {
        }
        public TormeraItemData()
        {
        }
    }

    public partial class ePodcastType
    {
    }
}
