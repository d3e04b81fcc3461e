/*
 * Supplies in-place renaming for playlists in an editable list box. EnterEdit stores the single
 * selected list-type playlist item, makes its name editable and turns off drag and drop.
 * SaveAndExit or CancelEdit turns drag and drop back on and clears the stored item, and a non-null
 * stored item is what marks edit mode as active. The business logic is told of a rename only on
 * save, and only when the new name is non-empty and has changed.
 */
using InplaceEditManager;
using MOP;
using BelsaTra.RSControls;
using System.Linq;
using System.Windows.Controls;

namespace CytaRo
{ 
    /// <summary>
    /// Implements a PlaylistItemEdit bussiness logic
    /// </summary>
  public class ListOfPlaylistControlInplaceEdit : ListBoxControlInplaceEditBussinesLogic
  {
   
    public ListOfPlaylistControlInplaceEdit(ListBoxWithEditableItems listBox, IMiniPlayerBusinessLogic bussinessLogic)
    {
      listBoxWithEditableItems = listBox;
      this.bussinessLogic = bussinessLogic;
    }

    #region ListBoxControlInplaceEditBussinesLogic methods

    bool ListBoxControlInplaceEditBussinesLogic.IsEditModeActive()
    {
      return editedPlaylistItem != null;
    }
    bool ListBoxControlInplaceEditBussinesLogic.IsEditEnabled()
    {
      // Editing is allowed only when the list box is a WPFListBox with no drag and drop in
      // progress; any other list box type disables editing.
      return listBoxWithEditableItems.getListBox() is WPFListBox
        ? !(listBoxWithEditableItems.getListBox() as WPFListBox).IsDragAndDropInProgress()
        : false;
    }
   
    bool ListBoxControlInplaceEditBussinesLogic.EnterEdit(ListBoxEditItemModeEventArgs e, ref ListBoxItem item, ref string selectItem)
    {
      if (listBoxWithEditableItems.getListBox().SelectedItems.Count == 1
        && !(listBoxWithEditableItems.getListBox() as WPFListBox).IsDragAndDropInProgress())
      {
        // The selection must be exactly one entry, and here that entry must also be a
        // PlaylistItem.
        var playlistItems = listBoxWithEditableItems.getListBox().SelectedItems.OfType<PlaylistItem>().ToList();
        if (playlistItems.Count == 1)
        {
          PlaylistItem playlistItem = playlistItems[0];
          // Only playlists of list type can be renamed; other types are refused before any state
          // changes.
          if (playlistItem.PlaylistItemType != PlaylistItemTypes.eList) return false;
          EnableDragAndDrop(false);
          // The editable name starts as a copy of the current name, so SaveAndExit can compare the
          // two to detect a change.
          playlistItem.EditedPlaylistName = playlistItem.PlaylistName;
          playlistItem.IsPlaylistNameEditable = true;
          editedPlaylistItem = playlistItem;

          // When a click started the edit, the clicked container is used; with null args, the
          // container is looked up from the item.
          item = e != null ? e.ClickItem : listBoxWithEditableItems.getListBox().ItemContainerGenerator.ContainerFromItem(playlistItems[0]) as ListBoxItem;
       
          selectItem = "";
          return true;
        }
      }
      return false;

    }
    void ListBoxControlInplaceEditBussinesLogic.SaveAndExit()
    {
      EnableDragAndDrop(true);
      // For example, clearing the name "Rock" to an empty string keeps "Rock" and skips the
      // business call.
      if (editedPlaylistItem.EditedPlaylistName.Length > 0 && editedPlaylistItem.PlaylistName != editedPlaylistItem.EditedPlaylistName)
      {
        editedPlaylistItem.PlaylistName = editedPlaylistItem.EditedPlaylistName;
        bussinessLogic.onRenamePlaylist(editedPlaylistItem, false);
      }
      if (editedPlaylistItem != null) 
        editedPlaylistItem.IsPlaylistNameEditable = false;
            editedPlaylistItem = null;
    }
    void ListBoxControlInplaceEditBussinesLogic.CancelEdit()
    {
      EnableDragAndDrop(true);
      if (editedPlaylistItem != null)
        editedPlaylistItem.IsPlaylistNameEditable = false;
          editedPlaylistItem = null;
    }

    #endregion
    #region privates
    private void EnableDragAndDrop(bool enable)
    {
      if (listBoxWithEditableItems.getListBox() is WPFListBox)
        (listBoxWithEditableItems.getListBox() as WPFListBox).EnableDragAndDrop(enable);
    }
    #endregion
    #region members

    private ListBoxWithEditableItems listBoxWithEditableItems;
    private IMiniPlayerBusinessLogic bussinessLogic = null;
    private PlaylistItem editedPlaylistItem = null;


    #endregion
  }
}
