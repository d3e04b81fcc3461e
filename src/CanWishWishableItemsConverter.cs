/*
 * Converter that returns true when any IWishableItem among the command menu's OriginalRelatedItems
 * can be wished, or unwished when Wish is false.
 */
using BelsaTra.RSControls.CommandMenuFramework;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Wishlist;

namespace CytaRo
{
    public class CanWishWishableItemsConverter : IValueConverter, ICommandMenuHost
    {
        public CommandMenuMusicBase CommandMenu
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Related items that are not IWishableItem are skipped, and a null CommandMenu gives
            // false.
            return CommandMenu?.OriginalRelatedItems.OfType<IWishableItem>().Any(i => CanWishItem(i)) == true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private bool CanWishItem(IWishableItem item)
        {
            return Wish ? WishItemFilter.CanWishItem(item) : UnwishItemFilter.CanUnwishItem(item);
        }

        public bool Wish { get; set; }= true;
    }
}
