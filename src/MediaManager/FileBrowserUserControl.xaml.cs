/*
 * Wires playlists and drag and drop onto the file browser's list boxes and tree views as each
 * control raises Loaded. File lists named FileList or MainList get their own playlists. Each
 * device's directory list and tree get playlists whose SecondaryPlayList is later set to that
 * device's file-list playlist, matched through the FbDeviceCollectionWrapper device in their
 * DataContext. Drops onto directories or device wrappers start copy jobs through
 * MoManager.Instance.BackgroundJobs. Search results are left out, and so are files already on the
 * device when the drop target is a device wrapper.
 */
namespace CytaRo.MediaManager
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using TormeraComponents.SearchProposal;
    using DragDropManager;
    using ManagedInterfaces;
    using global::MediaManager;
    using global::MediaManager.DeviceConfig;
    using global::MediaManager.Model;
    using global::MediaManager.TabFileBrowser;
    using global::MediaManager.ViewModel;
    using BelsaTra.RSControls;
    using BelsaTra.Utils;
    using DelayHelper = TormeraComponents.Utils.DelayHelper;

    /// <summary>
    /// Interaction logic for FileBrowserUserControl.xaml
    /// </summary>
    public partial class FileBrowserUserControl : MediaManagerTabBase
    {
        public FileBrowserUserControl()
        {
            this.InitializeComponent();
        }

        public FileBrowserTabVm Vm => base.Vm as FileBrowserTabVm;

        /// <summary>
        /// All the relevant listboxes that should be treated as a playlist provider.
        /// </summary>
        private IEnumerable<ListBox> ItemListBoxes =>
            this.FindVisualChildren<ListBox>().Where(l => l.Name == "FileList" || l.Name == "MainList");

        /// <summary> 
        /// Gets files selected in the tab.
        /// </summary>
        public override IEnumerable<FileVm> SelectedFiles => this.ItemListBoxes.SelectMany(l => l.SelectedItems.OfType<FileVm>());

        /// <summary>
        /// Expects the sender's Tag to hold the TreeView to reset; any other Tag is ignored. The
        /// selection is applied in a delayed callback, and if the tree is empty or its first
        /// container has not been generated yet, nothing is selected.
        /// </summary>
        private void RootDirectories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            object tag = (sender as FrameworkElement)?.Tag;
            if (tag is TreeView treeView)
            {
                // Reset tree view selection to the first element. Delay the event since otherwise it would be too quick.
                DelayHelper.Delay(50, () => 
                                      {
                                          if (treeView.Items.Count > 0)
                                          {
                                              if (treeView.ItemContainerGenerator.ContainerFromIndex(0) is TreeViewItem treeViewItemContainer)
                                              {
                                                  treeViewItemContainer.IsSelected = true;
                                              }
                                          }
                                      });
            }
        }

        /// <summary>
        /// Gives each file list its own playlist with auto-play-next and shuffle, then links it to
        /// its device's directory playlists. It also makes the list a drag source only: selected
        /// items can be dragged out through StartDragToExplorer, but the list never reports a drop
        /// target or accepts data.
        /// </summary>
        private void FilesListBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (!(sender is ListBox))
            {
                return;
            }

            var listBox = sender as ListBox;

            CustomPlaylistForListBox playList = new CustomPlaylistForListBox(listBox)
                                                {
                                                    HasAutoPlayNextFeature = true,
                                                    CanShuffle = true
                                                };

            CommonPlayListImpl.SetPlayList(listBox, playList);

            // The device comes from the list's parent DataContext. If that is not an
            // FbDeviceCollectionWrapper, the device is null, and OnUpdatePlayLists then matches a
            // list whose parent also has no wrapper device.
            this.UpdatePlaylists((((sender as ListBox).Parent as FrameworkElement)?.DataContext as FbDeviceCollectionWrapper)?.Device);

            ListViewDragDropManager<object> dragDropManager = new ListViewDragDropManager<object>(listBox, "ListBoxFiles")
                                                              {
                                                                  MultipleDragDrop = true
                                                              };
            // Items in inline edit mode are not draggable, so a drag does not start while an item
            // is being edited inline.
            dragDropManager.IsSelectedItemDraggable += d => !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem);
            dragDropManager.CanAcceptData += d => false;
            dragDropManager.OnStartDragging += d => DragDropHelper.StartDragToExplorer(listBox.SelectedItems, d);
            dragDropManager.GetDragTarget += d => DragInfo.eDropTarget.None;
            dragDropManager.OnDrop += dropInfo =>
                                      {
                                      };
        }

        private void DetailsView_Loaded(object sender, RoutedEventArgs e)
        {
            this.UpdatePlaylists(null);
        }

        /// <summary>
        /// The playlist starts with no secondary playlist; OnUpdatePlayLists fills it in once the
        /// device's file list is found.
        /// </summary>
        private void RootDirectories_Loaded(object sender, RoutedEventArgs e)
        {
            var listbox = sender as ListBox;

            // Hook a playlist to the root but use our parent playlist, which is shared by all roots.
            GroupPlaylistForListBox playList = new GroupPlaylistForListBox(listbox, null);

            CommonPlayListImpl.SetPlayList(listbox, playList);

            InitializeDragDrop(listbox, "ListBoxFiles", () => listbox.SelectedItems);
        }

        private void TreeView_Loaded(object sender, RoutedEventArgs e)
        {
            InitializePlaylistAndDragDropForTreeView(sender as WPFTreeViewMultiSelect, "FileBrowserUserControl");
        }

        /// <summary>
        /// Being static and public, it needs no instance of this control. loggingName goes to the
        /// tree playlist, and the tree's SelectedItems are read when each drag starts.
        /// </summary>
        public static void InitializePlaylistAndDragDropForTreeView(WPFTreeViewMultiSelect treeView, string loggingName)
        {
            // Hook a playlist to the root but use our parent playlist, which is shared by all roots.
            PlayListForTreeImpl playList = new PlayListForTreeImpl(loggingName, treeView, null);

            CommonPlayListImpl.SetPlayList(treeView, playList);

            InitializeDragDrop(treeView, "TreeView", () => treeView.SelectedItems);
        }

        /// <summary>
        /// Shared by the root directory list and the tree. Both accept data and let every selected
        /// item be dragged. Dragging out calls selectedItemsFunc at drag start, so it uses the
        /// selection of that moment rather than the one at load. Drop targeting and drops go to the
        /// directory handlers below.
        /// </summary>
        private static void InitializeDragDrop(FrameworkElement parent, string name, Func<object> selectedItemsFunc)
        {
            ListViewDragDropManager<object> dragDropManager = new ListViewDragDropManager<object>(parent, name)
                                                              {
                                                                  MultipleDragDrop = true
                                                              };
            dragDropManager.CanAcceptData += d => true;
            dragDropManager.IsSelectedItemDraggable += d => true;
            dragDropManager.OnStartDragging += d => DragDropHelper.StartDragToExplorer(selectedItemsFunc(), d);

            dragDropManager.GetDragTarget += OnGetDragTarget;
            dragDropManager.OnDrop += OnDrop;
        }

        /// <summary>
        /// Offers a drop only onto a DirectoryView of a writable device, and only if at least one
        /// dragged file outside search results is not yet in that directory's Files. For example,
        /// dragging three files that are all already in the target leaves Except empty, so the
        /// result is None. A drag whose source DragDropHelper reports as a playlist is always
        /// refused.
        /// </summary>
        private static DragInfo.eDropTarget OnGetDragTarget(DropInfo dropInfo)
        {
            if (DragDropHelper.IsSourceFromPlaylist(dropInfo))
            {
                return DragInfo.eDropTarget.None;
            }

            var sourceGenres = DragDropHelper.GetFileVms(dropInfo).Where(f => !f.Device.IsSearchResults);
            if (dropInfo.TargetItem is DirectoryView targetGenre &&
                targetGenre.Device != null &&
                !targetGenre.Device.Device.IsReadOnly &&
                sourceGenres.Except(targetGenre.Files).Any()) // don't accept if the files are already in this genre
            {
                return DragInfo.eDropTarget.InBetween;
            }

            return DragInfo.eDropTarget.None;
        }

        private static void OnDrop(DropInfo dropInfo)
        {
            object targetItem = dropInfo.TargetItem;
            if (!(targetItem is DirectoryView target))
            {
                return;
            }

            // Search-result files are removed and the rest reduced to their entities. ToList fixes
            // this set, so the lazy invalidFiles query below sees the same files each time it is
            // enumerated.
            var files = DragDropHelper.GetFileVms(dropInfo).Where(f => !f.Device.IsSearchResults).Select(f => f.Entity).ToList();

            // Only MediaFile entities are checked. For example, dropping two audio files and one
            // video file on an audio folder reports one mismatch in the dialog and still copies
            // the two audio files. Other entity types pass through unchecked.
            var invalidFiles = files.OfType<MediaFile>().Where(f => (f.IsAudio && target.IsVideoFolder) || (f.IsVideo && target.IsAudioFolder));
            if (invalidFiles.Any())
            {
                DragDropHelper.Dialogs.FormatMismatchDialog(invalidFiles.Count(), target.IsAudioFolder);
            }

            var files2 = files.Except(invalidFiles);

            // The remaining files are copied into the target directory's FullPath on that
            // directory's device.
            MoManager.Instance.BackgroundJobs.CopyFiles(files2, target.Device.Device, target.FullPath);
        }
        
        private void CopyModeWrapper_Loaded(object sender, RoutedEventArgs e)
        {
            // do not keep selected files from last switch to CopyModeWrapper
            (DataContext as FileBrowserTabVm)?.DefaultCollectionWrapper?.SelectionManager.Clear();
        }

        /// <summary>
        /// Links this device panel's directory playlists to the device's file list; the panel's own
        /// DataContext supplies the device.
        /// </summary>
        private void DirectoriesParent_Loaded(object sender, RoutedEventArgs e)
        {
            this.UpdatePlaylists(((sender as FrameworkElement)?.DataContext as FbDeviceCollectionWrapper)?.Device);
        }

        /// <summary>
        /// Queued on the dispatcher at Loaded priority rather than run at once, so higher-priority
        /// work such as pending binding and rendering happens first. The visual-tree searches in
        /// OnUpdatePlayLists can then find newly loaded controls.
        /// </summary>
        private void UpdatePlaylists(DeviceVm device)
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, () =>
                                                                   {
                                                                       this.OnUpdatePlayLists(device);
                                                                   });
        }

        /// <summary>
        /// Three Loaded handlers call this, so whichever of a device's file list and directory
        /// panel loads later completes the link; any missing piece just returns. The file list's
        /// playlist becomes SecondaryPlayList of the group playlist on the first ListBox and of the
        /// tree playlist on the first multi-select tree, both direct children of the matching
        /// DirectoriesParent panel.
        /// </summary>
        private void OnUpdatePlayLists(DeviceVm device)
        {
            var listBox = this.ItemListBoxes.FirstOrDefault(l => (((FrameworkElement)l.Parent)?.DataContext as FbDeviceCollectionWrapper)?.Device == device);

            if (listBox == null)
            {
                return;
            }

            if (!(CommonPlayListImpl.GetPlayList(listBox) is PlayListForListBoxImpl secondaryPlayList))
            {
                return;
            }

            var devicePanel = this.FindVisualChildren<Panel>()
                                  .Where(p => p.Name == "DirectoriesParent" && (p.DataContext as FbDeviceCollectionWrapper)?.Device == device)
                                  .FirstOrDefault();
            if (devicePanel == null)
            {
                return;
            }

            var deviceListBox = devicePanel.Children.OfType<ListBox>().FirstOrDefault();
            if (deviceListBox != null)
            {
                if (CommonPlayListImpl.GetPlayList(deviceListBox) is GroupPlaylistForListBox groupPlayList)
                {
                    groupPlayList.SecondaryPlayList = secondaryPlayList;
                }
            }

            var deviceTreeView = devicePanel.Children.OfType<WPFTreeViewMultiSelect>().FirstOrDefault();
            if (deviceTreeView != null)
            {
                if (CommonPlayListImpl.GetPlayList(deviceTreeView) is PlayListForTreeImpl treePlayList)
                {
                    treePlayList.SecondaryPlayList = secondaryPlayList;
                }
            }
        }

        /// <summary>
        /// Drag and drop the file between lists and categories. Use DragDropKey = "ListBoxFilesWrapper".
        /// </summary>
        private void FileList_Loaded(object sender, RoutedEventArgs e)
        {
            // A drop-only target: nothing can be dragged from it, and drops are offered only onto
            // FbDeviceCollectionWrapper items.
            ListViewDragDropManager<object> dragMgrList = new ListViewDragDropManager<object>(sender as ItemsControl, "ListBoxFilesWrapper")
                                                          {
                                                              MultipleDragDrop = true
                                                          };
            dragMgrList.CanAcceptData += d => true;

            dragMgrList.IsSelectedItemDraggable += d => false;

            dragMgrList.GetDragTarget += d =>
                                         {
                                             if (DragDropHelper.IsSourceFromPlaylist(d))
                                             {
                                                 return DragInfo.eDropTarget.None;
                                             }

                                             switch (d.TargetItem)
                                             {
                                                 case FbDeviceCollectionWrapper deviceCollection:
                                                 {
                                                     Device device = deviceCollection.Device.Device;
                                                     if (device.IsReadOnly)
                                                     {
                                                         return DragInfo.eDropTarget.None;
                                                     }

                                                     // True when no dragged file comes from another
                                                     // device, including an empty drag. For example, two
                                                     // files from device A dropped on A give None, while
                                                     // a single file from B among them makes the drop
                                                     // possible.
                                                     var isSourceFromCurrentWrapper = !DragDropHelper.GetFiles(d).Where(f => f.Device != device).Any();

                                                     return isSourceFromCurrentWrapper ? DragInfo.eDropTarget.None : DragInfo.eDropTarget.InBetween;
                                                 }
                                                 default:
                                                    return DragInfo.eDropTarget.None;
                                             }
                                         };

            dragMgrList.OnDrop += delegate(DropInfo dropInfo) 
                                  {
                                      if (dropInfo.TargetItem is FbDeviceCollectionWrapper deviceCollection)
                                      {
                                          Device device = deviceCollection.Device.Device;

                                          var files = DragDropHelper.GetFiles(dropInfo);

                                          // Only files from other devices are copied, and no
                                          // target path is given, unlike the directory drop in
                                          // OnDrop.
                                          MoManager.Instance.BackgroundJobs.CopyFiles(files.Where(f => device != f.Device), device);
                                      }
                                  };
        }

        /// <summary>
        /// Gives the breadcrumbs the same search proposal handler that FileBrowserTab returns for
        /// this tab.
        /// </summary>
        private void BreadcrumbsControl_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as BreadcrumbsControl)?.SetHandler(MoManager.Instance.FbTabSearchProposalHandler);
        }
    }
}
