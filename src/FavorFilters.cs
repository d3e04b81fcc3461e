/*
 * Command-menu filters for items that can be added to or removed from the active favorites list.
 * Each item is matched by uid against that list's artist and stream favorites.
 */
using TormeraComponents.Favorites;
using BelsaTra.RSControls.CommandMenuFramework;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo
{
    public partial class FavorItemFilter : ItemFilter<object>
    {
        protected override bool PassItem(object item) => CanFavor(item);

        public static bool CanFavor(object item)
        {
            var uid = GetUid(item);
            // A uid is needed that is non-empty and held by no current favorite.
            return !string.IsNullOrEmpty(uid) && GetAllFavorites().All(f => f.Uid != uid);
        }

        public static IEnumerable<IFavoriteItem> GetAllFavorites()
        {
            return FavoritesDataModel.Instance.ActiveList.Favorites.Artists.OfType<IFavoriteItem>()
                .Concat(FavoritesDataModel.Instance.ActiveList.Favorites.Streams);
        }
    }

    public class UnfavorItemFilter : ItemFilter<object>
    {
        protected override bool PassItem(object item) => CanUnfavor(item);

        public static bool CanUnfavor(object item)
        {
            var uid = FavorItemFilter.GetUid(item);
            // Only a null uid is rejected up front; any other uid passes only when some favorite
            // holds it.
            return uid != null && FavorItemFilter.GetAllFavorites().Any(f => f.Uid == uid);
        }
    }
}
