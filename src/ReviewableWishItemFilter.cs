/*
 * Command-menu filters for wish items: toggling the reviewed state, telling artist or album items
 * apart, grouping by artist, and browsing. The browse filters reuse the generic
 * BrowseToArtistFilter and BrowseToTrackFilter and add a gate on
 * MainWndStatus.Instance.ShowUserControlInWishesTab.
 */
using ManagedConfig;
using TormeraComponents;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo
{
    public class ReviewableWishItemFilter : ItemFilter<WishItem>
    {
        public bool CanSetReviewed { get; set; }

        /// <summary>
        /// Needs the FilterTheNewCopiesOfReviewed setting and local track info. With CanSetReviewed
        /// true only unreviewed items pass; with false only reviewed ones pass.
        /// </summary>
        protected override bool PassItem(WishItem item) => PostProcessingConfig.Instance.FilterTheNewCopiesOfReviewed &&
            item.HasBestLocalTrackInfo && item.IsReviewed != CanSetReviewed;
    }

    public class IsArtistOrAlbumItemFilter : ItemFilter<WishItem>
    {
        public bool IsReversed { get; set; }

        /// <summary>
        /// IsReversed flips the result: an Album passes when it is false and fails when it is true.
        /// </summary>
        protected override bool PassItem(WishItem item) => IsParentType(item.ItemType) ^ IsReversed;

        public static bool IsParentType(WishItemType type)
        {
            switch (type)
            {
                case WishItemType.Artist:
                case WishItemType.Album:
                case WishItemType.Playlist:
                    return true;
                default:
                    return false;
            }
        }
    }

    public class SameArtistWishFilter : BelsaTra.RSControls.CommandMenuFramework.SimilarItemsFilter<WishItem>
    {
        /// <summary>
        /// Unlike SameArtistFilter, artists are compared case-sensitively here, and a null artist
        /// hashes as 0.
        /// </summary>
        public override bool Equals(WishItem x, WishItem y) => object.Equals(x?.Artist, y?.Artist);
        public override int GetHashCode(WishItem obj) => obj.Artist?.GetHashCode() ?? 0;
    }

    public class BrowseToArtistWishFilter : BrowseToArtistFilter<WishItem>
    {
        protected override string GetArtist(WishItem item) => item?.Artist;

        protected override bool PassSingleItem(WishItem item)
        {
            // The tab setting is checked first, so the base selection check is skipped when that
            // setting is off.
            return MainWndStatus.Instance.ShowUserControlInWishesTab && base.PassSingleItem(item);
        }
    }

    public class BrowseToTrackWishFilter : BrowseToTrackFilter<WishItem>
    {
        protected override string GetArtist(WishItem item) => item?.Artist;
        protected override string GetTitle(WishItem item) => item?.Title;

        protected override bool PassSingleItem(WishItem item)
        {
            return MainWndStatus.Instance.ShowUserControlInWishesTab && base.PassSingleItem(item);
        }

    }
}
