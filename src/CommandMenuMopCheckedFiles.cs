/*
 * A command menu for the checked-files view that builds its entries from the tab panel's checked
 * selection instead of from the items it is opened on. The constructor seeds one non-playable
 * item, and the filtering and rebuild hooks are overridden, so related items are kept as given.
 * UpdateCheckedItems rebuilds the menu and its playlist and genre submenus when the tab view model
 * reports a CheckedCount change and on each mouse enter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using ManagedInterfaces;
using MOP;

namespace CytaRo
{
    public class CommandMenuMopCheckedFiles : CommandMenuMop
    {
        public CommandMenuMopCheckedFiles()
        {
            ViewType = MoView.VIEW_CHECKED_FILES;
            RelatedItems = new List<object>
              {
                new UVItemViewModel
                {
                    IsPlayable = false
                }
            };
        }

        public override IMopBusinessLogic BusinessLogic
        {
            get { return base.BusinessLogic; }
            set
            {
                base.BusinessLogic = value;
                // Subscribes after the base setter has run, so checked-count changes trigger a
                // rebuild.
                MoTabViewModel.PropertyChanged += MoTabViewModel_PropertyChanged;
            }
        }

        private IMoTabBusinessLogic MoTabBusinessLogic => BusinessLogic as IMoTabBusinessLogic;

        /// <summary>
        /// Items are passed through without view-handle filtering.
        /// </summary>
        protected override List<object> OnGetRelatedItems(List<object> value)
        {
            return value;
        }

        /// <summary>
        /// Left empty so that setting RelatedItems does not rebuild the menu from those items.
        /// </summary>
        protected override void OnRelatedItemsChanged()
        {
        }

        private void MoTabViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CheckedCount")
            {
                UpdateCheckedItems();
            }
        }

        private void UpdateCheckedItems()
        {
            var logic = BusinessLogic;

            MenuItems.Clear();
            // Uses the tag-panel selection as the source and passes no items.
            menuInfo = logic.getContextMenuItems(ViewPtr, MenuItems, Location, EContextMenuInfoSource.TAG_PANEL_SELECTION,
                null);
            UpdateMenuItems();
            this.BuildSubmenuDinamically(this.AppendToPlaylist, EContextMenuItem.APPEND_TO_PLAYLIST);
            this.BuildSubmenuDinamically(this.UnifyGenre, EContextMenuItem.UNIFY_GENRE);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateCheckedItems();
        }

    }
}
