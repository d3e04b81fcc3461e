/*
 * Builds a functions context menu for one location and passes its events to a static organizer
 * object. The constructor creates a ContextMenuWrapper bound to the parent element and toggle
 * button and registers this object as its listener. Through that listener the wrapper asks for the
 * menu's data model and reports clicked items.
 */
using System.Windows;
using System.Windows.Controls;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using ManagedInterfaces;
using System.Windows.Threading;
using BelsaTra.BaseServices;
namespace CytaRo
{
    public class MoFunctionsMenu : IContextMenuWrapperListener
    {
        public MoFunctionsMenu() { }
        private MoFunctionsLocation location;
        /// <summary>
        /// Both using scopes close when construction ends, so they cover only storing the location
        /// and creating the wrapper.
        /// </summary>
        public MoFunctionsMenu(MoFunctionsLocation location, FrameworkElement parent, System.Windows.Controls.Primitives.ToggleButton menuButton)
        {
            using (new HpcHelperNET("MoFunctionsMenu"))
            using (new ScopedTraceNET("MoFunctionsMenu"))
            {
               
                this.location = location;
                menu = new ContextMenuWrapper(parent, "menuFunctions", menuButton, this);
            } //using
        } // ctor

        ContextMenuWrapper menu;
        /// <summary>
        /// Returns null while no organizer is set; otherwise returns the tag-menu state for the
        /// location given at construction.
        /// </summary>
        object IContextMenuWrapperListener.getMenuDataModel(ContextMenuWrapper menu)
        {
            if (MOP.MoTabHolder.MusicOrganizerManaged == null)
                return null;
            return MOP.MoTabHolder.MusicOrganizerManaged.getTagsMenuActionsState(location);
        }
        
        void IContextMenuWrapperListener.onMenuItemClicked(ContextMenuWrapper menu, MenuItem menuItem)
        {
            // Items without a Tag are skipped; any other Tag must be a TagsMenuActions value, or
            // the cast below throws.
            if (menuItem.Tag == null)
                return;

            TagsMenuActions action = (TagsMenuActions)menuItem.Tag;
            if (MOP.MoTabHolder.MusicOrganizerManaged != null)
                MOP.MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(action, null);

        }
    }
}
