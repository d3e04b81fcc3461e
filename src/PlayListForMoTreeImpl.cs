/*
 * Exposes a MoTreeCtrl tree as a playlist. The tree's selected node is converted to display data
 * and applied as soon as onSelectionChanged runs while this is the current display list. Playing
 * does not start the node itself. If the node is still the tree's selection, the business logic's
 * current global list-box playlist plays its first available item.
 */
namespace CytaRo {
    using GlobalPlayer;
    using CytaRo;
    using TormeraComponents;
    using SolneTor;
    using MOP;

    class PlayListForMoTreeImpl : CommonPlayListImpl {

        private MoTreeCtrl treeCtrl = null;
        IMoTabBusinessLogic moTabBusinessLogic;

        public PlayListForMoTreeImpl(MoTreeCtrl treeCtrl,IMoTabBusinessLogic moTabBusinessLogic)
            : base("MO TREE") {
            // The business logic also serves as the custom live player.
            customLivePlayer = moTabBusinessLogic;
            this.moTabBusinessLogic = moTabBusinessLogic;
            this.treeCtrl = treeCtrl;
            treeCtrl.GotKeyboardFocus += gotKeyboardFocus;
        }
        public override void onSelectionChanged() {
            ItemDisplayData itemDisplayData = getSelectedObject();
            WriteTrace_NewSelection(itemDisplayData,false);

            if (ItemDisplayAndPlayerBusinessLogic.isCurrentDisplayList(this))
                applyNewSelectionToItemDisplay(itemDisplayData);
        }
        protected override ItemDisplayData getSelectedObject() {
            object obj = treeCtrl.SelectedItem;
            return convertToItemDisplayData(obj);
        }

        protected override void playDisplayItem(ItemDisplayData displayItem, bool popUpVideoWindow, bool? next = null) {
            if (getSelectedObject()!=displayItem)
                return;
           PlayListForListBoxImpl playListForListBox = moTabBusinessLogic.getCurrentGlobalPlayerPlaylist() as PlayListForListBoxImpl;
           if (playListForListBox != null) { 
                playListForListBox.setFocusAndPlayFirstAvailableItem(popUpVideoWindow);
           }
       }

    }
}
