/*
 * Tests the static CanFavor and CanUnfavor checks against FavoritesDataModel.Instance.ActiveList.
 * Before each case, SetActiveList replaces that list with one artist and one stream.
 */
using BelsaTra.RSControls.CommandMenuFramework;
using TormeraComponents.Favorites;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The favour / unfavour menu entries of the organizer and the playlists pass an item by its
    /// uid against the artists and streams of the active favourites list.
    /// </summary>
    public class FavorFilterTests
    {
        /// <summary>
        /// A bare IFavoriteItem whose name mirrors its uid; only the uid takes part in the checks.
        /// </summary>
        private class Favorite : IFavoriteItem
        {
            public Favorite(string uid) { Uid = uid; }
            public string Uid { get; }
            public string Name => Uid;
        }

        private static void SetActiveList(string artistUid, string streamUid)
        {
            var list = new FavoriteListItem();
            list.Favorites.Artists.Add(new Favorite(artistUid));
            list.Favorites.Streams.Add(new Favorite(streamUid));
            FavoritesDataModel.Instance.ActiveList = list;
        }

        [Fact]
        public void AnItemIsFavouredOnlyWhenNoArtistOrStreamHasItsUid()
        {
            SetActiveList("artist-1", "stream-1");

            Assert.False(FavorItemFilter.CanFavor(new Favorite("artist-1")));
            Assert.False(FavorItemFilter.CanFavor(new Favorite("stream-1")));
            Assert.True(FavorItemFilter.CanFavor(new Favorite("artist-2")));
            // An empty uid is never favoured, and an object that is not an IFavoriteItem fails
            // both checks.
            Assert.False(FavorItemFilter.CanFavor(new Favorite("")));
            Assert.False(FavorItemFilter.CanFavor("no uid"));
        }

        [Fact]
        public void UnfavourNeedsAFavouriteWithTheUidAndTakesAnEmptyOne()
        {
            // The stream here has an empty uid, so the empty-uid item below finds a match and can
            // be unfavoured.
            SetActiveList("artist-1", "");

            Assert.True(UnfavorItemFilter.CanUnfavor(new Favorite("artist-1")));
            Assert.False(UnfavorItemFilter.CanUnfavor(new Favorite("artist-2")));
            Assert.True(UnfavorItemFilter.CanUnfavor(new Favorite("")));
            Assert.False(UnfavorItemFilter.CanUnfavor("no uid"));
        }
    }
}
