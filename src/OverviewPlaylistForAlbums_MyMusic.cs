using System.Linq;
using System.Windows.Controls;
using CytaRo.MediaManager;
using Music;
using SolneTor;

namespace CytaRo
{
    /// <summary>
    /// Playlist of the overview's album and playlist tiles on the music tab: each tile is shown
    /// and played as the files of the library item it stands for (its Source).
    /// </summary>
    internal class OverviewPlaylistForAlbums_MyMusic : CustomPlaylistForListBox
    {
        public OverviewPlaylistForAlbums_MyMusic(OverviewUserControl overview, ListBox listBox)
            : base(listBox)
        {
        }

        protected override ItemDisplayData getSelectedObject()
        {
            var sources = listBox.SelectedItems.OfType<OverviewItem>().Select(i => i.Source).ToList();
            return CreateItemDiplayData(sources) ?? base.getSelectedObject();
        }
    }
}
