using TormeraComponents;
using SolneTor;
using ManagedInterfaces;
using System.Collections.Generic;
using System.Linq;
using TVPrograms;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Context menu for a live tile or multi-selection whose related items are the TV programs
    /// those displays are playing.
    /// </summary>
    public class CommandMenuItemDisplayTV : CommandMenuTV
    {
        public CommandMenuItemDisplayTV()
        {
            ItemType = null;
            //setting the item type to null means that our items list can be from a mix of types - only if the resulting filtered items list is only of type TVProgramItem, the TV commands will show.
            Items.Remove(tvPlayStopCommandMenuItem); //this play/stop command will not work when run from the livingtile item display
        }

        protected override List<object> OnFilterRelatedItems(List<object> items)
        {
            //LivingItemDisplayData base class exposes the item assigned to the tab that this display is playing - so far only in case of live items
            //GENERAL NOTE: the display data class (SolneTor.ItemDisplayData) is the TormeraBaseInterfaces.IItemDisplayData member - supposedly the item attached-to/being-monitored by this command menu (used by the tile of the single item, or a single selected item in a list (browse-by or search result)
            var newItems = new List<object>();
            // Only the first entry is inspected; a single live display yields its playing program,
            // and a display playing anything other than a TVProgramItem yields an empty list.
            if (items.FirstOrDefault() is TVProgram_LivingItemDisplayData ittmDisplay && ittmDisplay.AttachedTabPlayingItem is TVProgramItem tgItem)
                newItems.Add(tgItem);

            else if (items.FirstOrDefault() is MultiSelectionItemDisplayData selectedDisplay)
                foreach (var ittm in selectedDisplay.ItemsList)
                    if (ittm.AttachedTabPlayingItem is TVProgramItem tgItem2)
                        newItems.Add(tgItem2);

            // Any other kind of first entry leaves newItems empty, so the base filter receives
            // nothing.
            return base.OnFilterRelatedItems(newItems);  //after this point all items must be of the same type for most commands in this menu to show/activate
        }
        protected override void OnShowTV(TVProgramItem tvItem)
        {
            MainWndBase.NavigateToItemFromOtherTab(TormeraTabViews.TV, tvItem);
        }
        protected override void OnLoaded()
        {
            base.OnLoaded();

            //Show command visiblity is like record commands - only for items in the browse-by tab (not playing-queue is the tab is visible), unless item is displayed on item-display with choice to go back
            if (BusinessLogic == null) return;

            // Hidden only when the TV tab is selected and its program detail view already shows
            // this program's UID; with no TVProgramItem the right side is null and the command
            // stays visible.
            IsShowCommandVisible = !(MainWndStatus.Instance.CurrentTabSelection == TormeraTabViews.TV &&
                                     BusinessLogic.DataModel.IsProgramDetailsView &&
                                     BusinessLogic.DataModel.ProgramDetailsView_ProgramUID ==
                                     (FirstRelatedItem as TVProgramItem)?.ServerObject?.program.programUID);
        }
    }
}
