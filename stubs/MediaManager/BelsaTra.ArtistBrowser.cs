// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.ArtistBrowser
{
    public partial class AlbumItem
    {

        public bool IsALLAlbum { get; set; }

        public string Album { get; set; }
        public int Year { get; set; }

        public AlbumItem(string name, string empty)
        {
        }

        public AlbumItem()
        {
        }
    }

    public partial class ArtistAlbumProposal : SearchProposalItem
    {
        public string ArtistName { get; set; }

        public string AlbumName { get; set; }

        public ArtistAlbumProposal()
        {
        }

        public ArtistAlbumProposal(string album, object albumUid, string artist)
        {
            AlbumName = album;
            ArtistName = artist;
        }
    }

    public partial class ArtistItem
    {


        public ArtistItem(string name)
        {
        }
        public ArtistItem()
        {
        }
    }

    public partial class ArtistProposal
    {

        public bool ProposalWasSelectedInMusicZoom { get; set; }

        public ArtistProposal(global::jData.media.Artist artist)
        {
            SearchProposalType = SearchProposals.ARTIST;
            ArtistName = artist?.artist;
            SearchProposal_DisplayText = ArtistName;
        }

        public ArtistProposal()
        {
            SearchProposalType = SearchProposals.ARTIST;
        }
        public string ArtistName { get; set; }

        /// <summary>An artist proposal shows the artist's name.</summary>
        public ArtistProposal(string artist, object wishUID = null)
        {
            SearchProposalType = SearchProposals.ARTIST;
            ArtistName = artist;
            SearchProposal_DisplayText = artist;
        }
    }

    public partial class ArtistTitleItem
    {

        public bool IsAlreadyHitOnStations { get; set; }

        public bool IsAlreadyDownloaded { get; set; }

        public string Title { get; set; }
        public string Artist { get; set; }



        public ArtistTitleItem(string details, string name)
        {
        }

        public ArtistTitleItem()
        {
        }
    }

    public partial class ArtistTrackProposal
    {

        public string TrackTitle { get; set; }
        public string ArtistName { get; set; }

        public ArtistTrackProposal(object track)
        {
        }

        public ArtistTrackProposal()
        {
        }
    }

    public partial class ArtistViewControlDataModelBase
    {

        public uint GetAlbumMaxAppearance()
        {
            return default;
        }

        public uint GetArtistMaxAppearance()
        {
            return default;
        }

        public void RetrieveSimilarArtists(System.Collections.Generic.List<string> stringSelectedArtists)
        {
        }
        public void RetrieveArtistsByGenre(BelsaTra.ArtistBrowser.GenreItem arg1)
        {
        }

        public void AddArtistSearchKeyword(object artist)
        {
        }

        public BelsaTra.ArtistBrowser.GenreItem SelectedCompilationGenre { get; set; }

        public void RetrieveCompilationsByGenreAndYear(BelsaTra.ArtistBrowser.GenreItem arg1, object selectedYear, uint max_compilations)
        {
        }

        public object SelectedYear { get; set; }
    }

    public partial class CompilationProposal
    {

        public CompilationProposal(BelsaTra.RSControls.Compilation comp)
        {
        }
        public CompilationProposal()
        {
        }
    }

    public enum FetchingState
    {
        FetchFinishedWithNoData,
        FetchFinishedWithFailure,
        FetchInProgress,
        JustCreated,
        FetchFinishedWithSucess,
    }

    public partial class GenreItem
    {
        public string GenreDisplayName { get; set; }
    }

    public partial class SearchHistoryItem_TopArtists
    {

        public SearchHistoryItem_TopArtists(BelsaTra.ArtistBrowser.SpecialProposal_MyMusic arg1, BelsaTra.ArtistBrowser.ArtistProposal ap)
        {
        }
        public SearchHistoryItem_TopArtists()
        {
        }
    }

    public partial class SearchProposalItem
    {

        public string getDisplayText()
        {
            return SearchProposal_DisplayText;
        }

        public void setGenerateTormeraConcept(bool arg1)
        {
        }

        public BelsaTra.ArtistBrowser.SearchProposals SearchProposalType { get; set; }

        public string SearchProposal_DisplayText { get; set; }

        public static BelsaTra.ArtistBrowser.ArtistTrackProposal getArtistTrackProposalFromServer(string artist, string trackTitle, bool arg3)
        {
            return default;
        }

        public static BelsaTra.ArtistBrowser.ArtistProposal getArtistProposalFromCacheOrServer(string artist)
        {
            return default;
        }

        public string Details { get; set; }
        public string Name { get; set; }

        public BelsaTra.Utils.ProposalType Type { get; set; }

        public string ArtistBrowser_Name { get; set; }
    }

    public enum SearchProposals
    {
        Contributing,
        Genres,
        ArtistTracks,
        Compilations,
        COMPILATION,
        ARTIST,
        ALBUM,
        MyMusic_Harddisk,
        RadioStation,
        CD_Track,
        Track,
        CD_Album,
        Album,
        Artist,
        MyMusic_Network_NoPlugins,
        MyMusic_Network,
        MusicServices,
        LAST_FM_TOP_GENRE,
        LAST_FM_TAG_CLOUD_SEARCH_PROPOSALS,
        LAST_FM_MUSIC_SEARCH_PROPOSALS,
        LAST_FM_SIMILAR_RASITOS,
        LAST_FM_SIMILAR_SONGS,
        LAST_FM_SIMILAR_ALBUMS,
        LAST_FM_SIMILAR_ARTISTS,
        LAST_FM_TOP_CHARTS,
        Multi,
        Tracks,
        RadioStations,
        Artists,
    }

    public partial class SpecialProposal_FavList
    {
        public TormeraComponents.Favorites.FavoriteListItem FavlistItem { get; set; } = new TormeraComponents.Favorites.FavoriteListItem();
    }

    public partial class SpecialProposal_MyMusic
    {
    }

    public partial class TrackProposal
    {

        public TrackProposal(object track)
        {
        }
        public TrackProposal()
        {
        }
    }

    public partial class VisualArtistBrowserErrorType
    {

        public static object ConnectionFailed { get; set; }
        public static object NoArtistError { get; set; }
    }

    public partial class FavlistItem
    {
        public BelsaTra.ArtistBrowser.FavoritesInfo Favorites { get; set; }
    }


    public partial class FavoritesInfo
    {
        public BelsaTra.ArtistBrowser.ArtistsInfo5 Artists { get; set; }
    }


    public partial class ArtistsInfo5
    {
    }

}
