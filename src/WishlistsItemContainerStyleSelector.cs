/*
 * Gives the create-new entry its button style and every other row the wishlist style, by reference
 * comparison with WishlistItem.ButtonItem_CreateNew.
 */
using TormeraComponents;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class WishlistsItemContainerStyleSelector : StyleSelector
    {
        public Style WishlistItemStyle { get; set; }
        public Style ButtonItemStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            return item == WishlistItem.ButtonItem_CreateNew ? this.ButtonItemStyle : this.WishlistItemStyle;
        }
    }
}
