/*
 * Menu item that forwards its click to the MOP business logic and keeps a matching context-menu
 * view model. UpdateMenuItem reads the owning CommandMenuMop's MenuInfo and item tree to pick
 * MenuItem and to decide whether related items may pass. A click locks the menu's related items
 * while the action runs, records the export choice in the shared config, then asks the menu to
 * reload it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo
{
    public class CommandMenuItemMop : CommandMenuItem
    {
        static CommandMenuItemMop()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CommandMenuItemMop), new FrameworkPropertyMetadata(typeof(CommandMenuItemMop)));
        }

        public bool LinkVisibilityToMenuItem { get; set; } = true;

        public CommandMenuItemMop()
        {
            // The instance style is built on the CommandMenuItem resource style, so this type
            // looks like the base item despite its own default style key.
            this.Style = new Style(this.GetType(), FindResource(typeof(CommandMenuItem)) as Style);
            Click += CommandMenuItemMop_Click;
        }

        public MOP.EContextMenuItem MenuItemAction { get; set; }
        public int? IntParam { get; set; }
        public MOP.MoContextMenuItemViewModel MenuItem { get; set; }
        public bool NotVisibleForAnyWhereItems { get; set; }

        void CommandMenuItemMop_Click(object sender, RoutedEventArgs e)
        {
            CommandMenuMop commandMenuMop = CommandMenu as CommandMenuMop;
            try
            {
                if (commandMenuMop != null)
                {
                    // Related items stay locked only for the call below, and the finally block
                    // releases them even if that call throws.
                    commandMenuMop.LockRelatedItems = true;
                }
                // When UpdateMenuItem has not set MenuItem, a bare view model is built from
                // MenuItemAction and IntParam.
                MOP.MoTabHolder.MoTabBusinessLogic.onSelectedContextMenuItem(MenuItem ?? new MOP.MoContextMenuItemViewModel { MenuItemAction = MenuItemAction, MenuItemIntParam = IntParam });
            }
            finally
            {
                if (commandMenuMop != null)
                {
                    commandMenuMop.LockRelatedItems = false;
                }
            }
            SaveLastUsedExportItem();
            commandMenuMop.LoadLastUsedExportItem();
        }

        private void SaveLastUsedExportItem()
        {
            // Only the export actions store an index, and any other action leaves
            // LastUsedExportItem as it was.
            switch (MenuItemAction)
            {
                case MOP.EContextMenuItem.CreateAac:
                    le(3);
                    break;
                case MOP.EContextMenuItem.CreateMp3:
                    le(1);
                    break;
                case MOP.EContextMenuItem.CreateM4bMp3:
                    le(2);
                    break;
                case MOP.EContextMenuItem.CreateOpus: le(7); break;
                case MOP.EContextMenuItem.CreateM4bAac: le(4); break;
                case MOP.EContextMenuItem.CreateM4bLst: le(5); break;
                case MOP.EContextMenuItem.CreateM4bLstAac: le(6); break;
            }
        }
        protected override bool PassRelatedItems()
        {
            // While visibility is linked, an action that the last UpdateMenuItem found hidden or
            // disabled blocks related items.
            if (LinkVisibilityToMenuItem && !isItemInMenuInfo) return false;
            return base.PassRelatedItems();
        }
        bool isItemInMenuInfo = true;
        internal void UpdateMenuItem()
        {
            CommandMenuMop cmMop = CommandMenu as CommandMenuMop;
            var mi = cmMop.MenuInfo;
            var a = MenuItemAction;
            // A missing MenuInfo counts as not in the menu.
            isItemInMenuInfo = mi != null && mi.isVisible(a) && mi.isEnabled(a);
            if (LinkVisibilityToMenuItem && !isItemInMenuInfo) return;
            var allitems = cmMop?.MenuItems.SelectMany(i => GetAllMenuItems(i)).OfType<MOP.MoContextMenuItemViewModel>();
            // An exact match needs both the action and IntParam to be equal.
            var mmi = allitems?.FirstOrDefault(i => i.MenuItemAction == MenuItemAction && i.MenuItemIntParam == IntParam);
            if (mmi == null)
            {
                // Suppose the action is CreateMp3 with IntParam 2, and the tree holds only a
                // CreateMp3 item with a null parameter. That item's text, visibility and enabled
                // state are copied into a new view model that carries IntParam 2.
                var def = allitems?.FirstOrDefault(i => i.MenuItemAction == MenuItemAction) ?? new MOP.MoContextMenuItemViewModel { MenuItemAction = a, MenuItemIntParam = IntParam };
                mmi = new MOP.MoContextMenuItemViewModel { IsEnabled = def.IsEnabled, IsVisible = def.IsVisible, MenuItemAction = def.MenuItemAction, MenuItemIntParam=IntParam, Text = def.Text };
            }
            MenuItem = mmi;
        }
        /// <summary>
        /// Flattens the tree depth first, yielding each item before its children.
        /// </summary>
        static IEnumerable<MOP.MenuItemViewModel> GetAllMenuItems(MOP.MenuItemViewModel item)
        {
            yield return item;
            foreach (var nestedItem in item.MenuItems.SelectMany(i => GetAllMenuItems(i)))
                yield return nestedItem;
        }

        internal static void le(int index) => ManagedConfig.CommonConfig.Instance.LastUsedExportItem=index;
    }
}
