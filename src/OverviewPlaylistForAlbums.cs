namespace CytaRo {
    using System.Windows.Controls;
    using SearchMusic;

    /// <summary>
    /// The album and playlist tiles of the overview in the music tab: each tile is one entry of
    /// the playlist.
    /// </summary>
    internal class OverviewPlaylistForAlbums_MyMusic : PlayListForListBoxImpl {

        public OverviewPlaylistForAlbums_MyMusic(OverviewUserControl owner, ListBox listBox)
            : base("MYMUSIC " + owner.GetType().Name, "MultiSelectionItemDisplayData_Summary_Albums", listBox) {
        }
    }

    /// <summary>
    /// The album and playlist tiles of the overview in the search tab; the search plays them.
    /// </summary>
    internal class OverviewPlaylistForAlbums_Search : PlayListForListBoxImpl {

        public OverviewPlaylistForAlbums_Search(OverviewUserControl owner, ListBox listBox)
            : base("SEARCH " + owner.GetType().Name, "MultiSelectionItemDisplayData_Summary_Albums", listBox, SearchMusicBusinessLogic.Instance) {
        }
    }
}
