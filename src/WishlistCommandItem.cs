/*
 * Pairs a display name with a Wishlist.WishlistMenuCommand value; both are set once, in the
 * constructor.
 */
using System.Windows;

namespace CytaRo
{
    class WishlistCommandItem 
    {
        public string CommandDisplayName { get; private set; }
        public Wishlist.WishlistMenuCommand CommandType { get; private set; }

        public WishlistCommandItem(string name, Wishlist.WishlistMenuCommand type)
        {
            CommandDisplayName = name;
            CommandType = type;
        }
    }
}
