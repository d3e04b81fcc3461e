/*
 * Chooses a template for wishlist menu entries by the same create-new test, and returns null for
 * objects that are not WishlistItems.
 */
using TormeraComponents;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class WishlistsItemsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate WishlistsDataTemplate { get; set; }
        public DataTemplate ButtonDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object obj, DependencyObject container)
        {
            var item = obj as WishlistItem;
            if (null != item)
            {
                return item == WishlistItem.ButtonItem_CreateNew ? this.ButtonDataTemplate : this.WishlistsDataTemplate;
            }

            return null;
        }
    }

    /// <summary>
    /// A fixed list of four named WishlistItem entries with no create-new entry, so a selector
    /// given these items returns only the wishlist template.
    /// </summary>
    internal class DesignTimeWishlistsMenuModel : List<object>
    {
        public DesignTimeWishlistsMenuModel()
        {
            Add(new WishlistItem("some wishlist", 0, string.Empty, 1));
            Add(new WishlistItem("my wishes", 1, string.Empty, 2));
            Add(new WishlistItem("my best wishes", 2, string.Empty, 3));
            Add(new WishlistItem("last wishes", 3, string.Empty, 4));
        }
    }
}
