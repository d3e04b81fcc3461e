/*
 * Refreshes the ContextMenu of the element that raised the command from that element's
 * DataContext. A GlobalItem gets the full updateMenu rules for visibility, header and description;
 * anything else is treated as a ListItemBase with header-only rules.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using System.Windows.Input;

using ManagedInterfaces;
using TormeraComponents;
using Capture;
using Dashboard;
using BelsaTra.Utils;

namespace CytaRo
{
    public class GlobalItemContextMenuActionsOpeningCommand : GlobalItemCommandBase
    {
        public static readonly ICommand Instance = new GlobalItemContextMenuActionsOpeningCommand();

        override internal void Execute(object sender, EventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;

            object obj = element.DataContext;

            // GlobalItem is checked first because it also converts to ListItemBase and would
            // otherwise lose its item-specific rules.
            if (obj is GlobalItem)
            {
                GlobalItem globalItem = obj as GlobalItem;

                updateMenu(element.ContextMenu, globalItem);
            }
            else
            {
                ListItemBase listItem = obj as ListItemBase;

                updateMenuForListItem(element.ContextMenu, listItem);
            }
        }
    }
}
