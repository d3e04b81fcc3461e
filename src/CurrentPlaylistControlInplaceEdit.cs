/*
 * Connects the current playlist's list box to in-place editing. The edit manager calls these
 * interface methods to ask whether editing is allowed or active, to start an edit, and to save or
 * cancel it. Starting an edit has the business logic fill the data model's editable item, finds
 * which field was clicked by measuring text widths inside the item's TextBlock, sets the original
 * item's edit flag and turns drag and drop off. Saving and cancelling turn drag and drop back on,
 * clear that flag and pass a key action to the business logic. Both read EditableItem directly, so
 * a successful EnterEdit must come first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using MOP;
using BelsaTra.Utils;
using System.Collections.Generic;
using InplaceEditManager;
using BelsaTra.RSControls;

namespace CytaRo
{
    /// <summary>
    /// Inplace edit logic in current playlist
    /// </summary>
    public class CurrentPlaylistControlInplaceEdit : ListBoxControlInplaceEditBussinesLogic
    {
      /// <summary>
      /// Wrapper whose getListBox() supplies the list box for every selection, container and
      /// drag-and-drop query in this class.
      /// </summary>
      private InplaceEditManager.ListBoxWithEditableItems listBoxWithEditableItems;

      /// <summary>
      /// State shared with the business logic: EditableItem is filled by initEditableDataModel, and
      /// IsRichView and CurrentSort steer the click hit test.
      /// </summary>
      private MOP.CurrentPlaylistDataModel currentPlaylistDataModel = null;
      private MOP.IMiniPlayerBusinessLogic bussinessLogic = null;

      public CurrentPlaylistControlInplaceEdit(InplaceEditManager.ListBoxWithEditableItems listBox,MOP.CurrentPlaylistDataModel currentPlaylistDataModel,MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
        listBoxWithEditableItems = listBox;

        this.currentPlaylistDataModel = currentPlaylistDataModel;
        this.bussinessLogic = bussinessLogic;
        }

        /// <summary>
        /// Return value indicating whether inplace edit mode is active
        /// </summary>
        bool InplaceEditManager.ListBoxControlInplaceEditBussinesLogic.IsEditModeActive()
        {
          // Edit mode counts as active only when an editable item exists, it wraps an original
          // item, and that item carries IsEditItemMode, which EnterEdit sets and SaveAndExit and
          // CancelEdit clear.
          return currentPlaylistDataModel.EditableItem != null && currentPlaylistDataModel.EditableItem.OrigMiniPlayerBaseItem != null && currentPlaylistDataModel.EditableItem.OrigMiniPlayerBaseItem.IsEditItemMode;
        }

      /// <summary>
      /// Return value indicating whether inplace edit mode is enabled
      /// </summary>
      bool InplaceEditManager.ListBoxControlInplaceEditBussinesLogic.IsEditEnabled()
      {
        // Any list box that is not a WPFListBox returns false. A WPFListBox returns false while a
        // drag is in progress, so an edit cannot begin in the middle of a drag.
        if (listBoxWithEditableItems.getListBox() is WPFListBox)//there is a preventing to reproduction of issue with drag and drop in playlist
          return (listBoxWithEditableItems.getListBox() as WPFListBox).IsDragAndDropInProgress() == false;
        return false;
      }

      /// <summary>
      /// Enter Ineditmode
      /// </summary>
      bool InplaceEditManager.ListBoxControlInplaceEditBussinesLogic.EnterEdit(InplaceEditManager.ListBoxEditItemModeEventArgs e, ref ListBoxItem item, ref String selectItem)
        {
          // Exactly one selected entry and no drag in progress are required; otherwise the method
          // returns false without touching the data model.
          if (listBoxWithEditableItems.getListBox().SelectedItems.Count == 1 && (listBoxWithEditableItems.getListBox() as WPFListBox).IsDragAndDropInProgress() == false)//there is a preventing to reproduction of issue with drag and drop in playlist
            {
            //edit title/artist etc for currently playing track in playlist(djay) or all tracks  in album mode 
            List<MiniPlayerItem> miniPlayerItems = listBoxWithEditableItems.getListBox().SelectedItems.OfType<MiniPlayerItem>().ToList();
            // Track case: the single selected entry is a MiniPlayerItem. It is passed both as the
            // edited item and as the only member of its track list.
            if (miniPlayerItems.Count == 1)
              {
              List<MiniPlayerItem> listTrackItem = new List<MiniPlayerItem>();
              listTrackItem.Add(miniPlayerItems[0]);
              // If the business logic cannot set up the editable model, no flag is changed and
              // drag and drop stays enabled.
              if (bussinessLogic.initEditableDataModel(currentPlaylistDataModel, miniPlayerItems[0], listTrackItem) == false)
                return false;

              // With event args, the clicked container and click position are used. Without them,
              // the container is looked up from the item and the container's origin is used as the
              // click point.
              item = e != null ? e.ClickItem : listBoxWithEditableItems.getListBox().ItemContainerGenerator.ContainerFromItem(miniPlayerItems[0]) as ListBoxItem; 
              Point point = e != null ? e.ClickPosition : new Point(0, 0);
              selectItem = inplaceTagsEditCtrlGetClickedConcept(currentPlaylistDataModel.EditableItem, currentPlaylistDataModel.IsRichView, currentPlaylistDataModel.CurrentSort, item, point);

              // Set only after initialization succeeded. IsEditModeActive reads this flag, and
              // drag and drop stays off until SaveAndExit or CancelEdit turns it back on.
              currentPlaylistDataModel.EditableItem.OrigMiniPlayerBaseItem.IsEditItemMode = true;
              EnableDragAndDrop(false);
              
              return true;
              }

            // Header case: reached when the selection is not a track, and allowed only in Album or
            // Genre sort, where a header row groups the tracks below it.
            List<MiniPlayerBaseItem> miniPlayerBaseItems = listBoxWithEditableItems.getListBox().SelectedItems.OfType<MiniPlayerBaseItem>().ToList();
            if ( miniPlayerBaseItems.Count == 1 && 
                (currentPlaylistDataModel.CurrentSort == PlaylistSort.Album || currentPlaylistDataModel.CurrentSort == PlaylistSort.Genre))
              {
              //edit album/genre etc for header item
              //find all next miniitems
              int selectedIndex = listBoxWithEditableItems.getListBox().Items.IndexOf(miniPlayerBaseItems[0]);
              List<MiniPlayerItem> listTrackItems = new List<MiniPlayerItem>();
              // Collects consecutive tracks after the header and stops at the first non-track
              // entry. Example: for items [H1, T1, T2, H2, T3] with H1 selected, the index is 0
              // and T1 and T2 are collected.
              for (int i = selectedIndex + 1; i < listBoxWithEditableItems.getListBox().Items.Count; i++)
                {
                MiniPlayerBaseItem item2 = listBoxWithEditableItems.getListBox().Items.GetItemAt(i) as MiniPlayerBaseItem;
                if (item2 is MiniPlayerItem)
                  listTrackItems.Add(item2 as MiniPlayerItem);
                else
                  {
                  break;
                  }
                }

              // The header and its collected tracks go to the business logic together; a false
              // result aborts, as in the track case.
              if (bussinessLogic.initEditableDataModel(currentPlaylistDataModel, miniPlayerBaseItems[0], listTrackItems) == false)
                return false;

              item = e != null ? e.ClickItem : listBoxWithEditableItems.getListBox().ItemContainerGenerator.ContainerFromItem(miniPlayerBaseItems[0]) as ListBoxItem; 
              Point point = e != null ? e.ClickPosition : new Point(0, 0);
              // Header rows use their own hit test, which depends on the sort order and the
              // header's artist and album text.
              selectItem = inplaceHeaderEditCtrlGetClickedConcept(currentPlaylistDataModel.EditableItem, currentPlaylistDataModel.CurrentSort, item, point);

              currentPlaylistDataModel.EditableItem.OrigMiniPlayerBaseItem.IsEditItemMode = true;
              EnableDragAndDrop(false);

              return true;
              }

            }
          // Reached for a multi-selection, a drag in progress, a header in a sort other than Album
          // or Genre, or a selection of neither item type.
          return false;
        }

        /// <summary>
        ///Save edit item
        /// </summary>
        void InplaceEditManager.ListBoxControlInplaceEditBussinesLogic.SaveAndExit()
        {
          // Drag and drop is restored and the edit flag cleared before the business logic handles
          // ToggleInplaceEdit with the data model.
          EnableDragAndDrop(true);

          currentPlaylistDataModel.EditableItem.OrigMiniPlayerBaseItem.IsEditItemMode = false;

          bussinessLogic.onPlaylistKeyAction(KeyAction.ToggleInplaceEdit, currentPlaylistDataModel);
        }

        /// <summary>
        /// Exit from edit mode without changes
        /// </summary>
        void InplaceEditManager.ListBoxControlInplaceEditBussinesLogic.CancelEdit()
        {
          // Same teardown as SaveAndExit, but it sends CancelInplaceEdit instead of
          // ToggleInplaceEdit.
          EnableDragAndDrop(true);

          currentPlaylistDataModel.EditableItem.OrigMiniPlayerBaseItem.IsEditItemMode = false;

          bussinessLogic.onPlaylistKeyAction(KeyAction.CancelInplaceEdit, currentPlaylistDataModel);
        }

      /// <summary>
      /// Get edit item concept from current click position in specific listbox item
      /// </summary>
      private String inplaceTagsEditCtrlGetClickedConcept(InplaceEditableItemDataModel editableItem, bool isRichView ,PlaylistSort currentSort, ListBoxItem Item, Point point)
        {
        // Text widths are measured against the first TextBlock in the item's visual tree. Without
        // one no field can be located, so an empty name is returned.
        TextBlock textBlock = GUIUtils.FindVisualDescendantByType<TextBlock>(Item);
        if (textBlock == null)
          return "";

        // Returns a field name as a string. Rich view has two lines, so the vertical position
        // picks the line before the horizontal position picks the field.
        if (isRichView == true)
          {
            //rich view mode
            Point clickPoint = Item.TranslatePoint(point, textBlock);
            // The top half of the TextBlock is the artist/title line and the bottom half is the
            // album line. Example: with ActualHeight 40, a click at Y 15 selects the first line.
            if (clickPoint.Y < (textBlock.ActualHeight / 2))
              { //first line
              if (string.IsNullOrEmpty(editableItem.Artist) == false)
                {
                // Any click up to the width of the artist plus " -" counts as Artist. Example: if
                // that text measures 60, X 45 gives Artist and X 80 moves on to the title.
                Size textSize = GUIUtils.MeasureString(textBlock, editableItem.Artist + " -");
                if (clickPoint.X <= textSize.Width)
                  return "Artist";
                }

              if (string.IsNullOrEmpty(editableItem.PureTitle) == false)
                {
                // Without a suffix the rest of the line is the title, so no measurement is needed.
                if (String.IsNullOrEmpty(editableItem.TitleSuffix))
                  return "PureTitle";
                // Measures the line as rendered up to the end of the title; clicks past that width
                // fall on the suffix.
                string firstLineText = string.IsNullOrEmpty(editableItem.Artist) ? (editableItem.PureTitle + " ") : (editableItem.Artist + " - " + editableItem.PureTitle );
                Size textSize = GUIUtils.MeasureString(textBlock, firstLineText);
                if (clickPoint.X <= textSize.Width)
                  return "PureTitle";
                else
                  return "TitleSuffix";

                }
              else //no title-> return artist
                {
                // With an empty title, a click beyond the artist still maps to Artist.
                return "Artist";
                }
              }
            else //second line
              {
              // Every click in the lower half maps to Album, whatever its X.
              return "Album";
              }
          }
        else //compact view
          {
          // Compact view has a single line, so only X matters, and the text layout depends on the
          // sort.
          switch (currentSort)
            {
            // These sorts show "artist - title" and use the same hit test as the rich view's first
            // line.
            case PlaylistSort.Playlist:
            case PlaylistSort.Year:
            case PlaylistSort.Quality:
            case PlaylistSort.Quality_Reverse:
            case PlaylistSort.AlbumTrack:
              {
              Point clickPoint = Item.TranslatePoint(point, textBlock);
              if (string.IsNullOrEmpty(editableItem.Artist) == false)
                {
                Size textSize = GUIUtils.MeasureString(textBlock, editableItem.Artist + " -");
                if (clickPoint.X <= textSize.Width)
                  return "Artist";
                }

              if (string.IsNullOrEmpty(editableItem.PureTitle) == false)
                {
                if (String.IsNullOrEmpty(editableItem.TitleSuffix))
                  return "PureTitle";
                string firstLineText = string.IsNullOrEmpty(editableItem.Artist) ? (editableItem.PureTitle + " ") : (editableItem.Artist + " - " + editableItem.PureTitle );
                Size textSize = GUIUtils.MeasureString(textBlock, firstLineText);
                if (clickPoint.X <= textSize.Width)
                  return "PureTitle";
                else
                  return "TitleSuffix";

                }
              else //no title-> return artist
                {
                return "Artist";
                }
              }
            // These sorts show the title without the artist, so only title and suffix are told
            // apart, and an empty title still yields PureTitle.
            case PlaylistSort.Artist:
            case PlaylistSort.Genre:
              {
              Point clickPoint = Item.TranslatePoint(point, textBlock);
              if (string.IsNullOrEmpty(editableItem.PureTitle) == false)
                {
                if (String.IsNullOrEmpty(editableItem.TitleSuffix))
                  return "PureTitle";
                Size textSize = GUIUtils.MeasureString(textBlock, editableItem.PureTitle + " ");
                if (clickPoint.X <= textSize.Width)
                  return "PureTitle";
                else
                  return "TitleSuffix";

                }
              return "PureTitle";
              }
            // Album sort puts "number." before the title; a click within the number and dot
            // selects TrackNumber.
            case PlaylistSort.Album:
              {
              Point clickPoint = Item.TranslatePoint(point, textBlock);
              if (string.IsNullOrEmpty(editableItem.TrackNumber) == false)
                {
                Size textSize = GUIUtils.MeasureString(textBlock, editableItem.TrackNumber + ".");
                if (clickPoint.X <= textSize.Width)
                  return "TrackNumber";
                }

              if (string.IsNullOrEmpty(editableItem.PureTitle) == false)
                {
                if (String.IsNullOrEmpty(editableItem.TitleSuffix))
                  return "PureTitle";
                // Example: track number "3" and title "Song" measure "3. Song " against the click
                // X.
                string filename = string.IsNullOrEmpty(editableItem.TrackNumber) ? editableItem.PureTitle : (editableItem.TrackNumber + ". " + editableItem.PureTitle);
                Size textSize = GUIUtils.MeasureString(textBlock, filename + " ");
                if (clickPoint.X <= textSize.Width)
                  return "PureTitle";
                else
                  return "TitleSuffix";

                }
              return "PureTitle";
              }
            // Other sorts have no field mapping and return an empty string.
            default:
            break;
            }
          return "";
          }
        }

      /// <summary>
      /// Get edit header item concept from current click position in specific listbox item
      /// </summary>
      private String inplaceHeaderEditCtrlGetClickedConcept( InplaceEditableItemDataModel editableItem,  PlaylistSort currentSort, ListBoxItem Item, Point point)
        {
        TextBlock textBlock = GUIUtils.FindVisualDescendantByType<TextBlock>(Item);
        if (textBlock == null)
          return "";

        switch (currentSort)
          {
          // In Genre sort every header click maps to Artist.
          case PlaylistSort.Genre:
            return "Artist";

          // Album headers read "artist - album". With no album, the whole header is Artist.
          // Otherwise a click within "artist -" gives Artist and any click further right gives
          // Album. An empty artist yields Artist.
          case PlaylistSort.Album:
            {
            Point clickPoint = Item.TranslatePoint(point, textBlock);
            if (string.IsNullOrEmpty(editableItem.Artist) == false)
              {
              if (String.IsNullOrEmpty(editableItem.Album))
                return "Artist";

              Size textSize = GUIUtils.MeasureString(textBlock, editableItem.Artist + " -");
              if (clickPoint.X <= textSize.Width)
                return "Artist";
              else
                return "Album";

              }
            return "Artist";
            }
          }
        // Any other sort returns an empty string, though EnterEdit calls this only for Genre and
        // Album.
        return "";
        }

      /// <summary>
      /// Forwards to WPFListBox; for any other list box type the call does nothing.
      /// </summary>
      private void EnableDragAndDrop(bool enable)
        {
        if (listBoxWithEditableItems.getListBox() is WPFListBox)
          (listBoxWithEditableItems.getListBox() as WPFListBox).EnableDragAndDrop(enable);
        }

    }
}
