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
            CommandMenuMop.BusinessLogic = bussinessLogic;
            listBoxMiniplay.ListBoxEditItemFeature.EditItemMode += listBoxMiniplay_EditItemModeChanged;
        }

        /// <summary>Makes the list a playlist of the player under the given name.</summary>
        public void initPlaylist(string name, string multiSelectionSummaryTextKey)
        {
            playList = new PlayListForListBoxImpl(name, multiSelectionSummaryTextKey, listBoxMiniplay);
            CommandMenuMop.PlayList = playList;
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

        private CurrentPlaylistControlInplaceEdit currentPlaylistControlInplaceEdit = null;
        private InplaceEditManager.ListBoxControlInplaceEdit listBoxControlInplaceEdit = null;

        /// <summary>
        /// In-place edit of a track's or a group header's tags, as the playlists tab does it for a
        /// playlist name: one edit at a time, saved or cancelled when it ends.
        /// </summary>
        private void listBoxMiniplay_EditItemModeChanged(object sender, InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            switch (e.EventAction)
            {
                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.EnterEditMode:
                    if (listBoxControlInplaceEdit != null && listBoxControlInplaceEdit.IsAlreadyInEditMode(e.ClickItem))
                        return;
                    currentPlaylistControlInplaceEdit = new CurrentPlaylistControlInplaceEdit(e.ListBoxWithEditableItems, (MOP.CurrentPlaylistDataModel)DataContext, bussinessLogic);
                    listBoxControlInplaceEdit = new InplaceEditManager.ListBoxControlInplaceEdit(e.ListBoxWithEditableItems, currentPlaylistControlInplaceEdit);
                    if (!listBoxControlInplaceEdit.Enter(e))
                    {
                        currentPlaylistControlInplaceEdit = null;
                        listBoxControlInplaceEdit = null;
                    }
                    break;

                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.SaveAndExit:
                    if (listBoxControlInplaceEdit != null)
                    {
                        listBoxControlInplaceEdit.SaveAndExit();
                        listBoxControlInplaceEdit = null;
                    }
                    break;

                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.ExitWithoutSave:
                    if (listBoxControlInplaceEdit != null)
                    {
                        listBoxControlInplaceEdit.Cancel();
                        listBoxControlInplaceEdit = null;
                    }
                    break;
            }
        }

        void MOP.IPlaylistsGUIList.SelectItem(object item)
        {
            listBoxMiniplay.SelectedItem = item;
            if (item != null)
                listBoxMiniplay.ScrollIntoView(item);
        }
    }
}
