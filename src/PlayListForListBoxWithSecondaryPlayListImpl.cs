/*
 * A list-box playlist whose play action does not play its own row. It selects that row, then asks
 * another list-box playlist to focus and play its first available item. That playlist is the one
 * given to the constructor, or else the current global player playlist from the tab business
 * logic.
 */
namespace CytaRo {
    using System.Windows.Controls;
    using TormeraComponents;
    using SolneTor;
    using GlobalPlayer;
    using MOP;

    class PlayListForListBoxWithSecondaryPlayListImpl:PlayListForListBoxImpl {
        private IMoTabBusinessLogic moTabBusinessLogic = null;
        private PlayListForListBoxImpl secondaryPlayList = null;
        
        /// <summary>
        /// The business logic is also passed to the base class as the custom live player.
        /// </summary>
        public PlayListForListBoxWithSecondaryPlayListImpl(string name, ListBox listBox, IMoTabBusinessLogic moTabBusinessLogic)
            : base(name,"", listBox,moTabBusinessLogic) {
            this.moTabBusinessLogic = moTabBusinessLogic;
        }

        public PlayListForListBoxWithSecondaryPlayListImpl(string name, ListBox listBox, PlayListForListBoxImpl secondaryPlayList)
            : base(name, "", listBox, null) {
            this.secondaryPlayList = secondaryPlayList;
        }

        protected override void playDisplayItem(ItemDisplayData displayItem, bool popUpVideoWindow, bool? next = null) {

            if (getSelectedObject() != displayItem) {
                int index=getIndexOfDisplayItem(displayItem);
                // A display item with no row in this list is ignored.
                if (-1 == index)
                    return;
                listBox.SelectedIndex = index;
            }
            PlayListForListBoxImpl playListForListBox = secondaryPlayList;

            if (playListForListBox == null && moTabBusinessLogic != null)
                playListForListBox = moTabBusinessLogic.getCurrentGlobalPlayerPlaylist() as PlayListForListBoxImpl;

            if (playListForListBox != null) {
                playListForListBox.setFocusAndPlayFirstAvailableItem(popUpVideoWindow);
            }
        }
    }
}
