// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace SolneTor
{
    public partial class ItemDisplayData : System.Windows.Window
    {

        public string albumArtist { get; set; }

        public string PodcastFirstEpisode { get; set; }

        public string PodcastEpisodePublishDate { get; set; }

        public bool IsAlbumModified { get; set; }

        public virtual SolneTor.ePodcastType PodcastType { get; set; }

        public virtual bool CanChangeCover { get; set; }

        public virtual bool IsEditInDialogEnabled { get; set; }

        public virtual bool IsNonMusicVideo { get; set; }

        public virtual bool HasLyrics { get; set; }

        public static ItemDisplayData CurrentMOPObject { get; set; }

        public bool IsPlayable { get; set; }

        public bool DisplayAsFile { get; set; }

        public bool IsEditable { get; set; }

        public string SourceURL { get; set; }

        public System.Windows.Media.ImageSource PrimaryPicture { get; set; }

        public string CountryCode { get; set; }

        public string MediaType { get; set; }

        public string FileName { get; set; }

        public int Bitrate { get; set; }

        public int Year { get; set; }

        public string Genre { get; set; }

        public string Album { get; set; }

        public string Artist { get; set; }

        public virtual bool CanStartPlay { get; set; }

        public virtual bool IsPlaying { get; set; }

        public virtual ItemDisplayData getDisplayItem()
        {
            return default;
        }

        public virtual GlobalPlayer.PlayableItem getPlayableItem()
        {
            return default;
        }

        public void setAttachedTabPlayingItem(GlobalPlayer.PlayableItem arg1)
        {
        }
        public GlobalPlayer.PlayableItem AttachedTabPlayingItem { get; set; }

        public SolneTor.SourceType ItemSourceType { get; set; }
    }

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
