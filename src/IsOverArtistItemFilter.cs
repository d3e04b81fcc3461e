/*
 * Filter whose PassItem accepts everything and whose PassRelatedItems ignores its argument,
 * testing the command menu's OriginalRelatedItems instead.
 */
using BelsaTra.RSControls.CommandMenuFramework;
using SearchMusic;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo
{
    public class IsOverArtistItemFilter : IItemFilter, ICommandMenuHost
    {
        public CommandMenuMusicBase CommandMenu { get; set; }

        public bool PassItem(object item) => true;

        public bool PassRelatedItems(List<object> items)
        {
            // CommandMenu must be set first. Each type's subset goes through its own
            // SingleItemFilter, and either one passing is enough.
            return ((IItemFilter)new SingleItemFilter<ListView_TopHitsItem>()).PassRelatedItems(CommandMenu.OriginalRelatedItems.OfType<ListView_TopHitsItem>().OfType<object>().ToList()) ||
                ((IItemFilter)new SingleItemFilter<ArtistDataForTrackSearch>()).PassRelatedItems(CommandMenu.OriginalRelatedItems.OfType<ArtistDataForTrackSearch>().OfType<object>().ToList());
        }
    }

}
