using System.Windows.Controls;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo
{
    /// <summary>
    /// The list of the current playlist, shared by the mini player and the playlists tab. Its
    /// DataContext is the CurrentPlaylistDataModel; playing goes through a PlayListForListBoxImpl
    /// on its list box.
    /// </summary>
    public partial class CurrentPlaylistControl : UserControl, MOP.IPlaylistsGUIList
    {
        MOP.IMiniPlayerBusinessLogic bussinessLogic;
        PlayListForListBoxImpl playList;
        PlayListForListBoxWithSecondaryPlayListImpl secondaryPlayList;

        public CurrentPlaylistControl()
        {
            InitializeComponent();
            OverlayHelper.SetOverlayCommandMenu(listBoxMiniplay, CommandMenuMop);
        }

        /// <summary>The functions menu of the list's items; its Location says who shows the list.</summary>
        public CommandMenuMop CommandMenuMop { get; } = new CommandMenuMop();

        public void init(MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
            this.bussinessLogic = bussinessLogic;
        }

        /// <summary>Makes the list a playlist of the player under the given name.</summary>
        public void initPlaylist(string name, string multiSelectionSummaryTextKey)
        {
            playList = new PlayListForListBoxImpl(name, multiSelectionSummaryTextKey, listBoxMiniplay);
        }

        /// <summary>
        /// Playing an item of the other list (e.g. the list of playlists) selects it and plays the
        /// first playable item of this list.
        /// </summary>
        public void initSecondaryPlaylist(string name, ListBox listBox)
        {
            secondaryPlayList = new PlayListForListBoxWithSecondaryPlayListImpl(name, listBox, playList);
        }

        public void setFocusAndPlayFirstAvailableItem(bool popUpVideoWindow)
        {
            playList?.setFocusAndPlayFirstAvailableItem(popUpVideoWindow);
        }

        public void onGotFocus()
        {
            listBoxMiniplay.Focus();
        }

        void MOP.IPlaylistsGUIList.SelectItem(object item)
        {
            listBoxMiniplay.SelectedItem = item;
            if (item != null)
                listBoxMiniplay.ScrollIntoView(item);
        }
    }
}
