/*
 * Extension helpers that wire wishlist add and remove commands into a command menu.
 * RegisterWishCommands attaches static click handlers to the menu's two wish items and a Loaded
 * handler to the menu. When the menu loads, both items are set to remove-from-wishlist, with icons
 * and gesture text, if the current tab is the music wishes view; otherwise both become
 * add-to-wishlist with no icon or gesture. The click handlers gather the menu's wish items, drop
 * duplicates and pass them to the shared wish operation handler as ADD or REMOVE.
 */
using System.Linq;
using TormeraComponents;
using GalaSoft.MvvmLight.Messaging;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.Windows;
using Wishlist;

namespace CytaRo
{
    static class WishHelper
    {
        /// <summary>
        /// Looked up once when the class is first used and shared by every menu the helper
        /// configures.
        /// </summary>
        static object addIcon = GUIUtils.GetResource("ic_pathGeometry_add", null);
        static object removeIcon = GUIUtils.GetResource("ic_pathGeometry_remove", null);

        /// <summary>
        /// The "as string" cast leaves these null if the resource is not a string.
        /// </summary>
        static string addGesture = GUIUtils.GetResource("cmf_Gesture_WishList_Add", null) as string;
        static string removeGesture = GUIUtils.GetResource("cmf_Gesture_WishList_Remove", null) as string;

		/// <summary>
		/// Handlers are static and added with +=, so registering the same menu twice makes each
		/// click run its handler twice.
		/// </summary>
		public static void RegisterWishCommands(this ICommandMenuWithWishes commandMenu)
		{
            commandMenu.WishMenuItem.Click += WishMenuItem_Click;
            commandMenu.UnwishMenuItem.Click += UnwishMenuItem_Click;
            (commandMenu as CommandMenu).Loaded += WishHelper_Loaded;
		}

        static void WishHelper_Loaded(object sender, RoutedEventArgs e)
        {
            var commandMenu = (sender as ICommandMenuWithWishes);
            var addToCurrWishListItem = commandMenu.WishMenuItem;
            var removeFromCurrWishListItem = commandMenu.UnwishMenuItem;

            // Reconfigured on every Loaded event, so a menu reused across tabs picks up the
            // current tab's mode each time it loads.
            if (MainWndStatus.Instance.IsCurrentTabView_Music_Wishes)
            {
                // set menu item "(Un)add to Wishlist" to remove item command
                removeFromCurrWishListItem.CommandType = addToCurrWishListItem.CommandType = CommandTypes.RemoveFromWishList;

                addToCurrWishListItem.Icon = addIcon;
                removeFromCurrWishListItem.Icon = removeIcon;

                addToCurrWishListItem.InputGestureText = addGesture;
                removeFromCurrWishListItem.InputGestureText = addGesture;
            }
            else
            {
                // Outside the wishes tab, any icons and gestures from an earlier load in the
                // wishes tab are cleared.
                removeFromCurrWishListItem.CommandType = addToCurrWishListItem.CommandType = CommandTypes.AddToWishList;

                addToCurrWishListItem.Icon = removeFromCurrWishListItem.Icon = null;
                addToCurrWishListItem.InputGestureText = removeFromCurrWishListItem.InputGestureText = null;
            }

            (sender as CommandMenu).Refresh();
        }

        static void WishMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var commandMenu = (sender as CommandMenuItem).CommandMenu as ICommandMenuWithWishes;
            // Menus that do not implement ICommandMenuWithWishes are ignored.
            if (commandMenu == null) return;

            var wishItemList = commandMenu.GetWishItems(sender)
                .Select(i => i.getWishItem())
                .Distinct().ToList();

            BaseWish.wishOperationHandler.Invoke(wishItemList, WishOperation.ADD);
        }

        static void UnwishMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var commandMenu = (sender as CommandMenuItem).CommandMenu as ICommandMenuWithWishes;
            if (commandMenu == null) return;

            var wishItemList = commandMenu.GetWishItems(sender)
                .Select(i => i.getWishItem())
                .Distinct().ToList();

            // Same collection path as the add handler; only the operation differs.
            BaseWish.wishOperationHandler.Invoke(wishItemList, WishOperation.REMOVE);
        }
    }
}
