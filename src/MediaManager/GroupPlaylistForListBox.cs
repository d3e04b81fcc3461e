using SolneTor;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// A playlist where when an item from the ListBox is chosen, shows additional items in a second listbox,
    /// and will play the first item. The SecondaryPlayList will then be used to play further items
    /// </summary>
    class GroupPlaylistForListBox : CustomPlaylistForListBox
    {
        public PlayListForListBoxImpl SecondaryPlayList { get; set; }
        public GroupPlaylistForListBox(ListBox listBox, PlayListForListBoxImpl secondaryPlayList) : base(listBox) 
        {
             SecondaryPlayList = secondaryPlayList;
        }


        /// <summary>
        /// Plays from the secondary list, not displayItem itself: selects the entry if needed, then
        /// starts the first available secondary item. Items not in this list are ignored.
        /// </summary>
        protected override void playDisplayItem(ItemDisplayData displayItem, bool popUpVideoWindow, bool nextOnError = true)
        {
            if (getSelectedObject() != displayItem)
            {
                int primaryIndex = getIndexOfDisplayItem(displayItem);
                if (primaryIndex == -1)
                {
                    //The DisplayItem doesnt belong to this playlist
                    return;
                }
                listBox.SelectedIndex = primaryIndex;
            }

            // With no secondary playlist, only the selection changes.
            SecondaryPlayList?.setFocusAndPlayFirstAvailableItem(popUpVideoWindow);//Play first available
        }
    }
}
