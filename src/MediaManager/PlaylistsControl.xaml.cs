/*
 * Shows the list of playlists and, unless DontUseDragAndDrop is set before loading, lets users
 * reorder user playlists by dragging and add media files by dropping them on a user playlist.
 * PlaylistEditableDataProvider supplies a wrapper's view-model editable data and turns bulk
 * editing off.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DragDropManager;
using MediaManager.Model;
using MediaManager.TabPlaylists;
using BelsaTra.RSControls;

namespace CytaRo.MediaManager
{
   /// <summary>
   /// Interaction logic for PlaylistsControl.xaml
   /// </summary>
   public partial class PlaylistsControl : UserControl
   {
      public PlaylistsControl()
      {
         InitializeComponent();
      }

      private void ListBoxPlaylists_Loaded(object sender, RoutedEventArgs e)
      {
         // Read only at load, so setting it later has no effect on a list that has already loaded.
         if(DontUseDragAndDrop)
            return;
         var dragMgr = new ListViewDragDropManager<object>(ListBoxPlaylists, null)
         {
            MultipleDragDrop = true
         };
         dragMgr.CanAcceptData += d => true;
         dragMgr.IsSelectedItemDraggable += d => (!InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem));
         // Only wrappers whose header type is User pass; a non-wrapper gives null and fails.
         dragMgr.IsSelectedItemDraggable += d=> (d.SourceItem as PlaylistWrapper)?.HeaderType == PlaylistWrapper.HeaderTypes.User;
         
         dragMgr.OnStartDragging += d =>
         {
            DragDropHelper.StartDragToExplorer(ListBoxPlaylists.SelectedItems, d);
         };

         // A playlist over a user-header playlist means Insert, a reorder; a media file over a
         // user playlist means Link, an add. Example: a file over a non-user playlist gives
         // Nothing.
         dragMgr.GetDragTarget += d =>
            {
               if (d.DragInfo.SourceItem is PlaylistWrapper)
               {
                  if((d.TargetItem as PlaylistWrapper)?.HeaderType == PlaylistWrapper.HeaderTypes.User)
                     return DragInfo.eDropTarget.Insert;
               }
               if (DragDropHelper.IsMediaFile(d.DragInfo.SourceItem))
               {
                  if((d.TargetItem as PlaylistWrapper)?.PlaylistVm.IsUserPlaylist==true)
                     return DragInfo.eDropTarget.Link;
               }
               return DragInfo.eDropTarget.Nothing;
            };

         dragMgr.OnDrop += d =>
         {
            // Drops on anything but a wrapper holding a UserPlaylist are ignored.
            if (!(d.TargetItem is PlaylistWrapper target))
               return;
            if (!(target.Playlist is UserPlaylist playlist)) 
               return;

            if (DragDropHelper.IsMediaFile(d.DragInfo.SourceItem))
            {
                global::MediaManager.MoManager.Instance.PlaylistsTabBusinessLogic.AddToPlaylist(playlist, DragDropHelper.GetMediaFiles(d));
            }
            else if (d.DragInfo.SourceItem is PlaylistWrapper)
            {
                // Only dragged wrappers that hold a UserPlaylist are moved, placed before or after
                // the target according to the drop position.
                global::MediaManager.MoManager.Instance.PlaylistsTabBusinessLogic.MovePlaylists(d.DragInfo.SourceItems
                    .OfType<PlaylistWrapper>().Select(w => w.Playlist).OfType<UserPlaylist>(), playlist,
                    d.DropSourceItemPosition == DropInfo.eDropSourceItemPosition.Before);
            }
         };
        }

       public bool DontUseDragAndDrop { get; set; }
   }

    public class PlaylistEditableDataProvider : IEditableDataProvider
    {
        public bool IsBulkEditingEnabled => false;

        /// <summary>
        /// Returns null for anything that is not a PlaylistWrapper.
        /// </summary>
        public ManagedInterfaces.EditableItems.IEditableData GetEditableData(object dataContext)
        {
            if (dataContext is PlaylistWrapper wrapper)
                return wrapper.PlaylistVm.EditableData;
            return null;
        }
    }
}
