/*
 * Opens and closes a dashboard item's action menu from a button. The item's runtime type selects
 * one of the preloaded menus, the base class refreshes its entries, and the menu is shown below
 * the button. canShowMenu lets callers check beforehand whether more than one entry would be
 * visible.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using GalaSoft.MvvmLight.Command;

using ManagedInterfaces;
using TormeraComponents;
using Capture;
using Dashboard;
using BelsaTra.Utils;

namespace CytaRo
{
    public class GlobalItemOpenActionsMenuCommand : GlobalItemCommandBase
    {
        /// <summary>
        /// The checks run in this order and the first matching type wins; an item of any other type
        /// yields null.
        /// </summary>
        public ContextMenu getContextMenuActions(GlobalItem globalItem)
        {
            ContextMenu contextMenuActions = null;
            if (globalItem is GlobalArtistItem)
            {
                contextMenuActions = contextMenuArtistsActions;
            }
            else if (globalItem is GlobalTopArtistsItem)
            {
                contextMenuActions = contextMenuTopArtistsActions;
            }
            else if (globalItem is GlobalTrackItem)
            {
                contextMenuActions = contextMenuTracksActions;
            }
            else if (globalItem is GlobalCompilationItem)
            {
                contextMenuActions = contextMenuCompilationsActions;
            }
            else if (globalItem is GlobalCaptureItem)
            {
                contextMenuActions = contextMenuCaptureItemsActions;
            }

            return contextMenuActions;
        }

        override internal void Execute(object sender, EventArgs e)
        {
            Button button = sender as Button;

            GlobalItem globalItem = button.DataContext as GlobalItem;

            ContextMenu contextMenuActions = getContextMenuActions(globalItem);

            // A click while the menu is open closes it instead of refreshing it.
            if (!contextMenuActions.IsOpen)
            {
                updateMenu(contextMenuActions, globalItem);

                // The button becomes the PlacementTarget, which GlobalActionMenuItem later reads
                // as the command target when an entry is clicked.
                contextMenuActions.PlacementTarget = button;
                contextMenuActions.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                contextMenuActions.StaysOpen = true;
                contextMenuActions.IsOpen = true;
            }
            else
            {
                contextMenuActions.IsOpen = false;
            }
        }

        /// <summary>
        /// Counts the entries that pass the same visibility rules as updateMenu and returns true
        /// only for two or more. For example, a capture item whose only visible entry is one save
        /// action gives false.
        /// </summary>
        public bool canShowMenu(GlobalItem globalItem)
        {
            ContextMenu contextMenuActions = getContextMenuActions(globalItem);

            int nMenuItems = 0;
            foreach (GlobalActionMenuItem actionItem in contextMenuActions.Items)
            {
                if (isMenuItemVisible(actionItem, globalItem))
                    nMenuItems++;
            }

            return (nMenuItems > 1);
        }

        public static readonly GlobalItemOpenActionsMenuCommand Instance = new GlobalItemOpenActionsMenuCommand();
    }
}
