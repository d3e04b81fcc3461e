/*
 * Connects a list box of editable items to the inplace-edit contract. EnterEdit takes the single
 * selected item view model and asks the business logic to prepare its editable model. It marks one
 * field editable based on the clicked item name, then switches the view into edit mode.
 * SaveAndExit and CancelEdit pass the item back through inplaceSaveTags, the first with the item's
 * modified flag and the second with false, and then leave edit mode. The edited item and its
 * container stay in fields between entering and leaving, so SaveAndExit and CancelEdit rely on an
 * earlier successful EnterEdit.
 */
using InplaceEditManager;
using MOP;
using BelsaTra;
using System.Windows.Controls;


namespace CytaRo
{
    /// <summary>
    /// do some specialized operations for list box - items with inplace editable fields (entering edit mode and exiting edit mode)
    /// </summary>
    /// <remarks>
    /// Implements the <see cref="InplaceEditManager.ListBoxControlInplaceEditBussinesLogic" />
    /// </remarks>
    public class MoTabNormalViewInplaceEdit : ListBoxControlInplaceEditBussinesLogic
    {
        private ListBoxWithEditableItems listBoxWithEditableItems;
        /// <summary>
        /// Container of the item being edited. Its focus-selection handling is switched off while
        /// editing and switched back on when edit mode ends.
        /// </summary>
        private ListBoxItem inplaceTagsEditCtrl_item = null;
        /// <summary>
        /// Item under edit. Edit mode counts as active only while this and its EditableItem are
        /// both non-null.
        /// </summary>
        private UVItemViewModel itemVM = null;
        private IMoTabBusinessLogic businessLogic = null;


        public MoTabNormalViewInplaceEdit(ListBoxWithEditableItems listBox, IMoTabBusinessLogic businessLogic)
        {
            this.listBoxWithEditableItems = listBox;
            this.businessLogic = businessLogic;
        }

        bool ListBoxControlInplaceEditBussinesLogic.IsEditModeActive()
        {
            return this.itemVM != null && this.itemVM.EditableItem != null;
        }

        bool ListBoxControlInplaceEditBussinesLogic.IsEditEnabled()
        {
            // Editing is refused while a drag and drop is in progress for this view.
            return MoViewBehaviour.isDragAndDropInProgressForView(this.listBoxWithEditableItems.getListBox()) == false;
        }

        bool ListBoxControlInplaceEditBussinesLogic.EnterEdit(ListBoxEditItemModeEventArgs e, ref ListBoxItem item, ref string selectItem)
        {
            // Only a single selected item can be edited, and only outside drag and drop. With zero
            // or several items selected, the call returns false and no field changes.
            if (listBoxWithEditableItems.getListBox().SelectedItems.Count == 1 && MoViewBehaviour.isDragAndDropInProgressForView(this.listBoxWithEditableItems.getListBox()) == false)
            {
                UVItemViewModel itemVM = listBoxWithEditableItems.getListBox().SelectedItem as UVItemViewModel;
                // If the business logic cannot prepare an editable model, the call returns false
                // before any state is stored.
                if (businessLogic.initEditableDataModel(itemVM) == false) return false;
                this.itemVM = itemVM;
                // A container passed in by the caller is kept. Otherwise it is looked up through
                // the item container generator, which gives null when the item has no container.
                item = item ?? listBoxWithEditableItems.getListBox().ItemContainerGenerator.ContainerFromItem(this.itemVM) as ListBoxItem;
                selectItem = "";
                this.inplaceTagsEditCtrl_item = item;
                // The container's focus-selection handling stays off until
                // EnterInplaceEditMode(false) turns it back on.
                if (item is MoListBoxItem) {
                    (item as MoListBoxItem).EnableFocusSelectionHandlingFeature = false;
                }
                // The clicked field name selects the editable field. TrackName and TitleSuffix
                // both map to the title, and an empty or unrecognised name also falls back to the
                // title.
                if(string.IsNullOrEmpty(e.ItemName) == false)
                {
                    switch(e.ItemName)
                    { 
                        case "TrackName":
                        case "TitleSuffix":
                            this.itemVM.EditableItem.IsTitleEditable = true;
                            break;
                        case "Artist":
                            this.itemVM.EditableItem.IsArtistEditable = true;
                            break;
                        case "AlbumArtist":
                            this.itemVM.EditableItem.IsAlbumArtistEditable = true;
                            break;
                        case "Album":
                            this.itemVM.EditableItem.IsAlbumEditable = true;
                            break;
                        case "Year":
                            this.itemVM.EditableItem.IsYearEditable = true;
                            break;
                        case "TrackNumber":
                            this.itemVM.EditableItem.IsTrackNumberEditable = true;
                            break;
                        case "FileName":
                            this.itemVM.EditableItem.IsFileNameEditable = true;
                            break;
                        case "Genre":
                            this.itemVM.EditableItem.IsGenreEditable = true;
                            break;

                        default:
                            this.itemVM.EditableItem.IsTitleEditable = true;
                            break;
                    }
                }
                else  this.itemVM.EditableItem.IsTitleEditable = true;
                 
                // Entering only sets the edit-mode flags; the stored item and container are kept
                // for the exit path.
                EnterInplaceEditMode(true);
                return true;
            }
            return false;
        }

        void ListBoxControlInplaceEditBussinesLogic.SaveAndExit()
        {
            // The second argument is the editable item's IsModified result, so an unchanged item
            // is passed with false, the same as a cancel.
            businessLogic.inplaceSaveTags(this.itemVM, this.itemVM.EditableItem.IsModified());
            EnterInplaceEditMode(false);
        }

        void ListBoxControlInplaceEditBussinesLogic.CancelEdit()
        {
            // Same call as SaveAndExit, but the second argument is always false.
            businessLogic.inplaceSaveTags(this.itemVM, false);
            EnterInplaceEditMode(false);
        }

        /// <summary>
        /// Sets the view's inplace edit mode on or off. On exit it first clears the editable item,
        /// restores focus-selection handling on the stored container, and drops both references.
        /// </summary>
        internal void EnterInplaceEditMode(bool enter)
        {
            if(enter == false) //exit inplace edit mode
            {
                if (this.itemVM.EditableItem != null) this.itemVM.EditableItem.clear();
                this.itemVM = null;
                if (inplaceTagsEditCtrl_item is MoListBoxItem) (this.inplaceTagsEditCtrl_item as MoListBoxItem).EnableFocusSelectionHandlingFeature = true;
                this.inplaceTagsEditCtrl_item = null;
            }
            // Only a list box that implements IMoView carries the IsInplaceEditMode flag on its
            // item list. The view behaviour is updated in either case.
            if (this.listBoxWithEditableItems.getListBox() is IMoView) (this.listBoxWithEditableItems.getListBox() as IMoView).getItems().IsInplaceEditMode = enter;
            MoViewBehaviour.enterInplaceEditModeForView(this.listBoxWithEditableItems.getListBox(), enter);
        }
    }
}
