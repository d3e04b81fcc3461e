using TormeraComponents;
using CytaRo.TabAutorip;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Radio variant: related items are the FakeServerItem of each live radio display rather than
    /// the displays themselves.
    /// </summary>
    public class CommandMenuItemDisplayRadio : CommandMenuAdvancedOperations
    {
        public CommandMenuItemDisplayRadio()
        {
            ItemType = null;
            //setting the item type to null means that our items list can be from a mix of types - only if the resulting filtered items list is only of type RTListServerItem, the Radio commands will show.
            Items.Remove(PlayStopMenuItem); //this play/stop command will not work when run from the livingtile item display
        }

        protected override List<object> OnFilterRelatedItems(List<object> items)
        {
            //LivingItemDisplayData base class exposes the item assigned to the tab that this display is playing - so far only in case of live items
            //GENERAL NOTE: the display data class (SolneTor.ItemDisplayData) is the TormeraBaseInterfaces.IItemDisplayData member - supposedly the item attached-to/being-monitored by this command menu (used by the tile of the single item, or a single selected item in a list (browse-by or search result)
            if (items.FirstOrDefault() is Radio_LivingItemDisplayData ittmDisplay)
            {
                // The display is swapped for its FakeServerItem so the base filter sees a single
                // server item, not display data.
                items = new List<object> { ittmDisplay.FakeServerItem };
            }
            else if (items.FirstOrDefault() is MultiSelectionItemDisplayData selectedDisplay)
            {
                // Entries of the selection that are not radio live displays are dropped, so a
                // mixed selection passes on only its radio items.
                items = selectedDisplay.ItemsList.OfType<Radio_LivingItemDisplayData>().Select(i => i.FakeServerItem).Cast<object>().ToList();
            }
            else items = new List<object>();

            return base.OnFilterRelatedItems(items);  //after this point all items must be of the same type for most commands in this menu to show/activate
        }
        /// <summary>
        /// Navigates by the item's StreamItem, which here comes from FakeServerItem.
        /// </summary>
        protected override void OnShowStation(RTListServerItem item)
        {
            RTBusinessLogic.NavigateToSingleStation(item.StreamItem);
        }
    }
}
