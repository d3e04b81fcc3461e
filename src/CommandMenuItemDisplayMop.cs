/*
 * Adapts a MOP context menu to the item display. Related items are kept only when the list
 * contains a UVItemViewModel and the business logic returns menu info. OnGetRelatedItems clears
 * MenuItems and has BusinessLogic.getContextMenuItems refill them and return menuInfo. An
 * exception is logged and treated as a null result, which empties the related items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BelsaTra.RSControls;
using SolneTor;
using TormeraComponents;
using BelsaTra.Utils;
using GlobalPlayer;
using MOP;


namespace CytaRo
{
    public class CommandMenuItemDisplayMop : CommandMenuMop
    {
        public CommandMenuItemDisplayMop()
        {
            ShowInCollectionItem.LinkVisibilityToMenuItem = true;
        }

        protected override List<object> OnGetRelatedItems(List<object> value)
        {
            if (!value.OfType<UVItemViewModel>().Any())
                return new List<object>();

            MenuItems.Clear();
            try
            {
                menuInfo = BusinessLogic.getContextMenuItems(ViewPtr, MenuItems, Location, MOP.EContextMenuInfoSource.CUVTreeNode, null);
            }
            catch (Exception exc)
            {
                menuInfo = null;
                Logger.Instance().WriteLog(LogLevels.LOG_EXCEPTION, string.Format("{0} thrown when trying to get the related items for CommandMenuItemDisplayMop: {1}", exc.GetType().Name, exc.Message));
            }

            if (menuInfo == null)
            {
                return new List<object>();
            }

            // The input list is returned unchanged, so entries of other types stay in it as long
            // as one UVItemViewModel is present.
            return value;
        }

        protected override void OnRelatedItemsChanged()
        {
            // related items are ignored so we ignore the base class implementation
            UpdateMenuItems();
        }
    }
}
