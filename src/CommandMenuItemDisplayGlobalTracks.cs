/*
 * Reduces a menu's related items from list-view display wrappers to local global-track items
 * before the base menu sees them. The setter turns a single GlobalTrackItemDisplayData, or each
 * entry of a MultiSelectionItemDisplayData, into its attached playing item. It keeps only
 * Dashboard.GlobalTrackItem values whose IsServerItem is false and assigns the result to
 * base.RelatedItems; any other first element yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BelsaTra.RSControls;
using SolneTor;
using TormeraComponents;
using BelsaTra.Utils;
using GlobalPlayer;

namespace CytaRo
{
    public class CommandMenuItemDisplayGlobalTracks : CommandMenuDashboardGlobalTracks
    {
        public CommandMenuItemDisplayGlobalTracks()
        {
            // The constructor clears the inherited item type and filter binding settings; the
            // RelatedItems setter below picks the items itself.
            ItemType = null;
            ItemFilterBindingPath = null;
            ItemFilterBindingConverter = null;
        }

        public override List<object> RelatedItems
        {
            get
            {
                return base.RelatedItems;
            }
            set
            {
                // not supported type on selection-change event in listView...
                GlobalTrackItemDisplayData data;
                if ((data = value.FirstOrDefault() as GlobalTrackItemDisplayData) != null)
                {
                    PlayableItem item = data.AttachedTabPlayingItem;
                    Dashboard.GlobalTrackItem gti = item as Dashboard.GlobalTrackItem;
                    // A non-GlobalTrackItem makes gti null, so the comparison is null rather than
                    // false and the item is dropped; a server track is dropped too.
                    if (gti?.IsServerItem == false)
                        value = new List<object> { item };
                    else
                        value = new List<object>();
                }
                else
                {
                    MultiSelectionItemDisplayData dataMulti;
                    if ((dataMulti = value.FirstOrDefault() as MultiSelectionItemDisplayData) != null)
                    {
                        // The incoming list object is cleared and refilled in place, so the
                        // caller's list ends up holding only the kept items.
                        value.Clear();
                        foreach (ItemDisplayData id in dataMulti.ItemsList)
                        {
                            PlayableItem item = id.AttachedTabPlayingItem;
                            Dashboard.GlobalTrackItem gti = item as Dashboard.GlobalTrackItem;
                            if (gti?.IsServerItem == false)
                                value.Add(item);
                        }
                    }
                    else
                        value = new List<object>();
                }
                base.RelatedItems = value;
            }
        }
    }
}
