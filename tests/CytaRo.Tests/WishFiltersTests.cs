/*
 * Checks the wish and unwish menu filters. While wishes are available, an item's wished state
 * decides which filter accepts it. Once the shared info instance reports no wishes, neither filter
 * accepts any item. The shared instance is swapped for each case and restored in finally, so other
 * tests see the original.
 */
using TormeraComponents;
using Wishlist;
using Xunit;

namespace CytaRo.Tests
{
    public class WishFiltersTests
    {
        private class Wishable : IWishableItem
        {
            public bool Wished;
            /// <summary>
            /// Returns no wish item; these assertions read only isWished and the shared wishes
            /// flag.
            /// </summary>
            public GetWishItem getWishItem() => null;
            public bool isWished() => Wished;
        }

        [Fact]
        public void WishAndUnwishSplitOnWishedStateOnlyWhileWishesAreAvailable()
        {
            // Kept so that the shared instance can be put back even if an assertion fails.
            var saved = TormeraInfo.Instance;
            try
            {
                TormeraInfo.Instance = new TormeraInfo { HasWishes = true };
                var unwished = new Wishable { Wished = false };
                var wished = new Wishable { Wished = true };

                Assert.True(WishItemFilter.CanWishItem(unwished));
                Assert.False(UnwishItemFilter.CanUnwishItem(unwished));
                Assert.False(WishItemFilter.CanWishItem(wished));
                Assert.True(UnwishItemFilter.CanUnwishItem(wished));

                // With wishes unavailable, both filters refuse, each for the item it accepted
                // above.
                TormeraInfo.Instance = new TormeraInfo { HasWishes = false };
                Assert.False(WishItemFilter.CanWishItem(unwished));
                Assert.False(UnwishItemFilter.CanUnwishItem(wished));
            }
            finally
            {
                TormeraInfo.Instance = saved;
            }
        }
    }
}
