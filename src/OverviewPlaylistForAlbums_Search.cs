using System.Windows.Controls;
using Music;
using SearchMusic;
using SolneTor;

namespace CytaRo
{
    /// <summary>
    /// Playlist of the overview's album and playlist tiles on the search tab: a tile is shown and
    /// played as the search result it stands for (its Source); next/previous step by album.
    /// </summary>
    internal class OverviewPlaylistForAlbums_Search : PlayListForSearchTracksOfAlbums
    {
        public OverviewPlaylistForAlbums_Search(OverviewUserControl overview, ListBox listBox)
            : base("SEARCH OverviewUserControl " + listBox.Name, "MultiSelectionItemDisplayData_Summary_SearchTracks", listBox, SearchMusicBusinessLogic.Instance)
        {
        }

        protected override ItemDisplayData getSelectedObject()
        {
            if (listBox.SelectedItems.Count <= 1 && listBox.SelectedItem is OverviewItem tile)
                return convertToItemDisplayData(tile.Source);
            return base.getSelectedObject();
        }
    }
}
