/*
 * Chooses the container style for each wish row from the WishItem type: artist, album, track or
 * empty-artist child. The styles are plain properties set from outside. Track rows choose between
 * a cover and a coverless style, using the global cover-picture flag read on every call.
 * WishesVirtualStackPanel uses the same flag when it picks track row heights.
 */
using TormeraComponents;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class TabWishesItemContainerStyleSelector : StyleSelector
    {
        public Style ArtistItemStyle { get; set; }
        public Style AlbumItemStyle { get; set; }

        public Style TrackItem_WithAlbumCover_Style { get; set; }
        public Style TrackItem_WithoutAlbumCover_Style { get; set; }

        public Style ChildItemStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            var wishItem = item as WishItem;
            if (null != wishItem)
            {
                switch (wishItem.ItemType)
                {
                    case WishItemType.Artist:
                        return ArtistItemStyle;

                    case WishItemType.Album:
                    case WishItemType.Wish_Album:
                        return AlbumItemStyle;

                    case WishItemType.Track:
                    case WishItemType.Wish_Track:
                        return GlobalInformation.Instance.IsShowCoverPicture ? TrackItem_WithAlbumCover_Style : TrackItem_WithoutAlbumCover_Style;

                    case WishItemType.EmptyArtistChild:
                        return ChildItemStyle;
                }
            }
            // Objects that are not WishItems, and any type not listed, get null, which leaves the
            // container with its default style.
            return null;
        }
    }
}
