using SolneTor;
using System;
using System.Collections;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// A playlist where an InvisibleListbox shows the details of the selected media item
    /// Only usable for mediaItems and Collections - so where the main listbox itemsSource is an IEnumerable of TormeraMediaItems
    /// </summary>
    internal class PlaylistForInvisibleListBox : CustomPlaylistForListBox
    {
        public ListBox SecondaryListBox { get; }
        public PlayListForListBoxImpl SecondaryPlayList { get; }

        readonly Func<object, IEnumerable> itemsSourceFunc;
        public PlaylistForInvisibleListBox(ListBox listBox, Func<object, IEnumerable> itemsSourceFunc) : base(listBox)
        {
            this.itemsSourceFunc = itemsSourceFunc;
            // This ListBox is never placed in a window here; it only holds the items the secondary
            // playlist plays.
            SecondaryListBox = new ListBox();
            SecondaryPlayList = new CustomPlaylistForListBox(SecondaryListBox);
        }

        protected override void playDisplayItem(ItemDisplayData displayItem, bool popUpVideoWindow, bool nextOnError = true)
        {
            int primaryIndex = getIndexOfDisplayItem(displayItem);
            if (primaryIndex == -1)
            {
                //The DisplayItem doesnt belong to this playlist
                return;
            }


            // The bound item, not displayItem, is passed to itemsSourceFunc.
            object bindingItem = listBox.Items[primaryIndex];

            if (getSelectedObject() != displayItem)
            {
                listBox.SelectedIndex = primaryIndex;
            }

            // Rebuilt on every call, even if the entry was already selected, so playback restarts
            // from the first available item.
            SecondaryListBox.ItemsSource = itemsSourceFunc.Invoke(bindingItem);

            SecondaryPlayList?.setFocusAndPlayFirstAvailableItem(popUpVideoWindow);//Play first available

        }
    }
}
