/*
 * Filter for the "remove from other favorite lists" command: an item passes when its stream is on
 * another list, and a selection passes only when some item is on the active list and some item,
 * possibly a different one, is on another list.
 */
using TormeraComponents.AutoRipContext;
using BelsaTra.RSControls.CommandMenuFramework;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.TabAutorip
{
    class RadioStationsListBoxFavoriteRemoveFromOtherFilter : ItemFilter<RTListServerItem>
    {
        protected override bool PassItem(RTListServerItem item)
        {
            return item.StreamItem.FavStatStreamOtherList == 1;
        }

        protected override bool PassRelatedItems(IEnumerable<RTListServerItem> items)
        {
            return (items.Any(i => i.StreamItem.FavStatStreamActiveList == 1) && items.Any(i => i.StreamItem.FavStatStreamOtherList == 1));
        }
    }
}
