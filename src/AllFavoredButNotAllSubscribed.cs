/*
 * A filter over podcast items that passes a group only if every item is favored and at least one
 * is not subscribed; an empty group fails.
 */
using System.Collections.Generic;
using System.Linq;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo
{
	class AllFavoredButNotAllSubscribed : ItemFilter<Podcast.PodcastItem>
	{
		protected override bool PassRelatedItems(IEnumerable<Podcast.PodcastItem> items)
		{
            return items.All(i => i.IsFavorite) && items.Any(i => !i.IsSubscribed);
        }
    }
}
