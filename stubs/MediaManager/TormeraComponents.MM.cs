// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.MM
{
    public partial class DataProviderExtension
    {
        public static System.Threading.Tasks.Task UploadOwnCollectionAsync(TormeraComponents.MM.DataProviderInfo dataProvider)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    public partial class MMHolder
    {

        public static TormeraComponents.MM.MoManagerInfo MoManager { get; set; } = new TormeraComponents.MM.MoManagerInfo();

        public static TormeraComponents.MM.MusicOrganizer MusicOrganizer { get; set; } = new TormeraComponents.MM.MusicOrganizer();

        public static TormeraComponents.MM.DataProviderInfo DataProvider { get; set; } = new TormeraComponents.MM.DataProviderInfo();
        public static TormeraComponents.MM.PlaylistsTabBusinessLogic PlaylistsTabBusinessLogic { get; set; } = new TormeraComponents.MM.PlaylistsTabBusinessLogic();
    }

    public partial class DataProviderInfo
    {

        public event System.EventHandler<BelsaTra.Utils.FileCollectionChangedEventArgs> AddedOrRemovedFiles;

        public System.Collections.Generic.List<MediaManager.ViewModel.GenreVm> Genres { get; } = new System.Collections.Generic.List<MediaManager.ViewModel.GenreVm>();

        public TormeraComponents.MM.MediaFileList MediaFiles { get; set; } = new TormeraComponents.MM.MediaFileList();

        public System.Collections.Generic.List<MediaManager.ViewModel.AlbumVm> Albums { get; } = new System.Collections.Generic.List<MediaManager.ViewModel.AlbumVm>();
        public System.Collections.Generic.List<MediaManager.ViewModel.ArtistVm> Artists { get; } = new System.Collections.Generic.List<MediaManager.ViewModel.ArtistVm>();
    }

    public partial class MoManagerInfo
    {

        public TormeraComponents.MM.DataProviderInfo2 DataProvider { get; set; } = new TormeraComponents.MM.DataProviderInfo2();
        public TormeraComponents.MM.MusicTabBusinessLogic MusicTabBusinessLogic { get; set; } = new TormeraComponents.MM.MusicTabBusinessLogic();
    }

    public partial class MusicOrganizer
    {
        public MediaFile GetBestDuplicate(string artist, string title)
        {
            return default;
        }
    }

    public partial class PlaylistsTabBusinessLogic
    {

        public void SetSmartPlaylistLimit(int limit)
        {
        }

        public void AddToPlaylist(string playlistID, System.Collections.Generic.IEnumerable<SearchMusic.SearchResultData> arg2)
        {
        }

        public void AddToPlaylist(MediaManager.Model.UserPlaylist playlist, System.Collections.Generic.IEnumerable<MediaFile> mediaFiles)
        {
        }
        public string CreateNewPlaylist(object name = null)
        {
            return default;
        }

        public void RemoveFromPlaylist(MediaManager.Model.UserPlaylist arg1, object arg2)
        {
        }

        public void InsertIntoPlaylist(MediaManager.Model.UserPlaylist arg1, object sourceList, object arg3, bool arg4)
        {
        }
    }


    public partial class DataProviderInfo2
    {

        public System.Collections.Generic.List<MediaManager.ViewModel.GenreVm> Genres { get; } = new System.Collections.Generic.List<MediaManager.ViewModel.GenreVm>();
        public System.Collections.Generic.List<MediaManager.ViewModel.ArtistVm> Artists { get; } = new System.Collections.Generic.List<MediaManager.ViewModel.ArtistVm>();
    }


    public partial class MusicTabBusinessLogic
    {
        public global::jData.media.SearchProposalResults GetCustomSearchProposalResults(string txt, int maxCount)
        {
            return new global::jData.media.SearchProposalResults();
        }
    }

}
