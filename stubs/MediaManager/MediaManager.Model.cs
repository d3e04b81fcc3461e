// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.Model
{
    public partial class Category
    {
        public MediaManager.Model.Profiles Profiles { get; set; }
    }

    public partial class ChangeJobMessage
    {

        public ChangeJobMessage(bool arg1)
        {
            ChangeParametersMode = arg1;
        }

        public ChangeJobMessage()
        {
        }

        public bool ChangeParametersMode { get; set; }

        public System.Collections.Generic.IEnumerable<ImproveFiles.ImprovementJobParent> JobParents { get; set; }
        public object IsVideoMode { get; set; }
    }

    public partial class DeleteJobsMessage
    {

        public DeleteJobsMessage(bool arg1)
        {
            AskForConfirmation = arg1;
        }

        public DeleteJobsMessage()
        {
        }
        public bool AskForConfirmation { get; set; }

        public System.Collections.Generic.IEnumerable<ImproveFiles.ImprovementJobParent> JobParents { get; set; }
    }

    public partial class Device
    {
        public BelsaTra.Utils.DeviceIO IO { get; set; }

        public bool IsReadOnly { get; set; }

        public string Id { get; set; }

        public MediaManager.Model.DeviceTypes Type { get; set; }
    }

    public enum DeviceTypes
    {
        Anywhere_Device,
        MtpIpodClassic,
        LongStream_Device,
        GoogleDrive_Device,
        Dropbox_Device,
        USB_Device,
        Wasabi_Device,
        Local_Device,
        SearchResult,
        CloudDrive,
        PC,
        SMARTV,
        TABLET,
        MOBILE,
        KINDLE_HD,
        MASS_STORAGE_DEVICE,
        Media_Server,
        Android_Device,
        iPhone,
        iPod,
        Network,
        RemoteTormera,
        UpDown,
        DLNA,
        Plex,
        Emby,
        CloudPlugin,
        LocalPlugin,
        Local,
        Anywhere,
        AndroidDevice,
        WebApi,
        FTP,
        NetworkShare,
        LocalFolder,
        MediaDisk,
        LocalPC,
        Server,
        TrackMyself,
        Physical,
        pc,
    }

    public partial class FileBase
    {
        public MediaManager.Model.Device Device { get; set; } = new MediaManager.Model.Device();
    }

    public enum MediaTypes
    {
        MOVIE,
        OtherAudios,
        AudioBooks,
        AudioPodcasts,
        RecordedStreams,
        OtherVideos,
        VideoPodcasts,
        MusicFiles,
        TrackNoCategory,
        SourceCategory,
        AlbumCategory,
        ArtistCategory,
        PlaylistCategory,
        None,
        Invalid,
        TvEpisode,
        Ringtone,
        Movies,
        MusicVideos,
        MusicTracks,
        TvSeries,
        Audiobook,
        VideoPodcast,
        AudioPodcast,
        Book,
        Genre,
        Movie,
        RadioShow,
        RadioStation,
        Podcast,
        TVSeries,
        Series,
        Film,
        Audio,
        Music,
        Undefined,
        AllAudioFiles_DoNotUse,
        Karaoke,
        AudioAndVideo,
        Video,
        Default,
    }

    public partial class RootDirectory
    {
        public enum Types
        {
        None,
        Auto,
        Mae,
        Music,
        Audiobook,
        Mixed,
        Podcast,
        Undefined,
        Ext,
        Pics,
        Video,
        }
    }

    public partial class UserPlaylist
    {
    }

    public partial class Profiles
    {
        public object FirstOrDefault()
        {
            return default;
        }
    }

}
