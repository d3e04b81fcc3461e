/*
 * Narrows the global-track command menu to the non-server tracks behind the item being displayed.
 * OnFilterRelatedItems looks only at the first entry of the list it receives. A single display
 * item yields its attached track, a multi-selection yields the attached tracks of its members, and
 * anything else yields an empty list. In every case the result still goes through the base filter.
 */
using TormeraComponents;
using SolneTor;
using GlobalPlayer;
using HandlerValues;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.ItemDisplay
{
    public class CommandMenuItemDisplayGlobalTracks : CommandMenuDashboardGlobalTracks
    {

        public CommandMenuItemDisplayGlobalTracks()
        {
            ItemType = null;
            ItemFilterBindingPath = null;
            ItemFilterBindingConverter = null;
        }

        protected override List<object> OnFilterRelatedItems(List<object> items)
        {
            // Only the first element picks the case. An empty list makes FirstOrDefault return
            // null, which falls to default and passes an empty list on.
            switch (items.FirstOrDefault())
            {
                case GlobalTrackItemDisplayData itemDisplayData:
                    switch (itemDisplayData.AttachedTabPlayingItem)
                    {
                        // The property pattern also rejects null, so a display item with no
                        // attached track, or with a server track, gives an empty list.
                        case Dashboard.GlobalTrackItem { IsServerItem: false } globalTrackItem:
                            items = new List<object> { globalTrackItem };
                            break;
                        default:
                            items = new List<object>();
                            break;
                    }
                    break;
                case MultiSelectionItemDisplayData multiSelectionItemDisplayData:
                    // Clears the caller's list object in place before refilling it. Members whose
                    // attached item is not a matching track are skipped.
                    items.Clear();
                    foreach (ItemDisplayData item in multiSelectionItemDisplayData.ItemsList)
                    {
                        switch (item.AttachedTabPlayingItem)
                        {
                            case Dashboard.GlobalTrackItem { IsServerItem: false } globalTrackItem:
                                items.Add(globalTrackItem);
                                break;
                        }
                    }
                    break;
                default:
                    items = new List<object>();
                    break;
            }
            return base.OnFilterRelatedItems(items);
        }
    }
}
