/*
 * Picks the data template for a WishItem row. Artists and both album kinds share one template, and
 * both track kinds share another. Unlike the style selector, this choice never depends on the
 * cover-picture flag.
 */
using TormeraComponents;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class WishItemsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ArtistsAndAlbumsDataTemplate { get; set; }
        public DataTemplate TracksDataTemplate { get; set; }
        public DataTemplate EmptyArtistChild_DataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object obj, DependencyObject container)
        {
            var item = obj as WishItem;
            if (null != item)
            {
                switch (item.ItemType)
                {
                    case WishItemType.Artist:
                    case WishItemType.Album:
                    case WishItemType.Wish_Album:
                        return this.ArtistsAndAlbumsDataTemplate;

                    case WishItemType.Track:
                    case WishItemType.Wish_Track:
                        return this.TracksDataTemplate;

                    case WishItemType.EmptyArtistChild:
                        return this.EmptyArtistChild_DataTemplate;
                }
            }

            // Anything else gets null, so WPF falls back to its default template lookup.
            return null;
        }
    }
}
