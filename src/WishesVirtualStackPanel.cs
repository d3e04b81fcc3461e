/*
 * Tells the virtualizing panel how tall each wish row is, in line units, so it can lay out rows of
 * mixed heights.
 */
using TormeraComponents;

namespace CytaRo
{
    public class WishesVirtualStackPanel : VirtualStackPanelWithDifferentLinesHeight
    {
        protected override LineHeightType getItemLineHeight(object o)
        {
            var artistCategory = o as WishItem;
            if (null != artistCategory)
            {
                switch (artistCategory.ItemType)
                {
                    case WishItemType.Artist:
                    case WishItemType.Album:
                    case WishItemType.Wish_Album:
                        return LineHeightType.Three;

                    case WishItemType.Track:
                    case WishItemType.Wish_Track:
                        // Tracks take three lines only while covers are shown, which matches the
                        // style selector's choice of cover style.
                        return GlobalInformation.Instance.IsShowCoverPicture ? LineHeightType.Three : LineHeightType.One;

                    case WishItemType.EmptyArtistChild:
                        return LineHeightType.One;
                }
            }

            // Unknown items fall back to one line.
            return LineHeightType.One;
        }
    }
}
