/*
 * Code-behind for the media tabs, with one sealed variant each for audio, video and podcasts. The
 * constructor picks the matching tab view model from MoManager.Instance.MainVm and makes it the
 * DataContext. The Loaded handlers of the child lists and the tree then attach playlists,
 * drag/drop handling and the scrollable header. The shared fields playListTracks and playListTree
 * are linked through SecondaryPlayList, whichever of them is created first. For drag/drop,
 * GetDragTarget records the target media type and category in captured variables, and OnDrop
 * applies them as tag edits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.Utils;
using System;
using System.ComponentModel;
using System.Windows.Threading;
using TormeraComponents.SearchProposal;
using CytaRo.MediaManager.Converters;
using DragDropManager;
using MediaManager;
using MediaManager.Model;
using MediaManager.TabMae;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils.Commands;
using MediaTypes = MediaManager.Model.MediaTypes;
using Category = MediaManager.Model.Category;

namespace CytaRo.MediaManager
{
  public abstract partial class MaeUserControl : MediaManagerTabBase
  {
    /// <summary>
    /// Set by InitializePlaylistForListBox or ItemList_DetailsView_Loaded, so the list that loaded
    /// last determines it. The playlists of expanded lists are not stored here.
    /// </summary>
    private PlayListForListBoxImpl playListTracks;
    /// <summary>
    /// Created in leftTreeView_Loaded. It stays null until the tree has loaded, and the list
    /// handlers check for that.
    /// </summary>
    private PlayListForTreeImpl playListTree;

    /// <summary>
    /// Each subclass returns its tab's handler, and breadcrumbsControl_Loaded passes it to the
    /// breadcrumbs.
    /// </summary>
    protected abstract ISearchProposalsHandler SearchProposalsHandler { get; }
    public MaeUserControl(MaeTabVm.MaeTabType maeTabType)
    {
      // Only Video and Podcasts are matched explicitly. Audio and any other value use the audio
      // view model.
      var mae = maeTabType switch
      {
        MaeTabVm.MaeTabType.Video => MoManager.Instance.MainVm.MaeTabVm_Video,
        MaeTabVm.MaeTabType.Podcasts => MoManager.Instance.MainVm.MaeTabVm_Podcasts,
        _ => MoManager.Instance.MainVm.MaeTabVm_Audio
      };
      DataContext = mae;
      InitializeComponent();

      // Scrolls the header back to the top whenever the header picture changes. The
      // null-conditional covers the case where scrollableHeader is not set.
      mae.SelectionManager.HeaderPictureChanged += () => scrollableHeader?.resetToTop();
    }

    /// <summary>
    /// Searched afresh on every call, so only lists named "FileList" or "MainList" that are
    /// currently in the visual tree are counted.
    /// </summary>
    private IEnumerable<ListBox> ItemListBoxes => this.FindVisualChildren<ListBox>().Where(l => l.Name is "FileList" or "MainList");

    /// <summary>
    /// Combines the selections of all matching lists. Selected items that are not FileVm are
    /// ignored.
    /// </summary>
    public override IEnumerable<FileVm> SelectedFiles => ItemListBoxes.SelectMany(l => l.SelectedItems.OfType<FileVm>());

    #region Playlist management

    /// <summary>
    /// sender is assumed to be a ListBox. If the tree playlist already exists, the new list
    /// playlist becomes its secondary. Otherwise the tree picks it up through its constructor when
    /// it loads.
    /// </summary>
    private void InitializePlaylistForListBox(object sender)
    {
      var lb = sender as ListBox;
      playListTracks = new CustomPlaylistForListBox(lb) { HasAutoPlayNextFeature = true, CanShuffle = true };
      if (playListTree != null)
        playListTree.SecondaryPlayList = this.playListTracks;
      CommonPlayListImpl.SetPlayList(lb, playListTracks);
    }

    private void MediaManagerTabBase_Loaded(object sender, RoutedEventArgs e)
    {
      initScrollBar();
    }

    /// <summary>
    /// Wires the header, the two height-adjusting controls, the fixed list header and the
    /// background into scrollableHeader once the control has loaded.
    /// </summary>
    private void initScrollBar()
    {
      scrollableHeader.SetHeader(selectedCategoriesParent);

      // handle multi-line text by adjusting the height of the selectedCategoriesParent control
      // the scrollable header adjusts its height to the port control height, so the adjustment depends on the text line count
      selectedCategoriesTextBlock.HeightAdjustingControl = selectedCategoriesParent;
      breadcrumbsControl.TextHeightAdjustingControl = selectedCategoriesParent;

      scrollableHeader.AddFixedElement(listHeader);

      scrollableHeader.SetHeaderBackground(scrollableHeaderBgPlaceHolder);
    }

    private void ItemList_DetailsView_Loaded(object sender, RoutedEventArgs e)
    {
      // sender is cast without a check. The playlist already attached to MainList is reused, and
      // the `as` cast leaves the field null if that playlist is not a PlayListForListBoxImpl.
      var lb = (sender as ItemList_DetailsView).MainList;
      this.playListTracks = CommonPlayListImpl.GetPlayList(lb) as PlayListForListBoxImpl;
      if (playListTree != null)
        playListTree.SecondaryPlayList = this.playListTracks;
      scrollableHeader.SetScrollableContent(lb);
    }

    private void updateRichListScrollableContent(ListBox listBox)
    {
      // The DataContext is assumed to be the MaeTabVm set in the constructor. The rich list
      // becomes the scrollable content only in listen mode; otherwise the content is cleared.
      if (((DataContext as MaeTabVm)!).DeviceConfig.IsListenMode)
        scrollableHeader.SetScrollableContent(listBox);
      else
        scrollableHeader.SetScrollableContent(null);
    }

    /// <summary>
    /// Attaches the playlist first, then drag/drop, then the header content.
    /// </summary>
    private void RichList_Loaded(object sender, RoutedEventArgs e)
    {
      InitializePlaylistForListBox(sender);

      DoMaeDragDrop(sender);
      updateRichListScrollableContent(sender as ListBox);
    }

    /// <summary>
    /// Re-applies the header choice each time the list becomes visible. Hiding the list changes
    /// nothing.
    /// </summary>
    private void RichList_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (sender is ListBox listBox && listBox.IsVisible)
        updateRichListScrollableContent(listBox);
    }

    /// <summary>
    /// The expanded list gets its own playlist, which is kept only on the list itself and not
    /// linked to the tree. Its overlay command menu, if there is one, uses Vm as its DataContext.
    /// </summary>
    private void ExpandedListBox_Loaded(object sender, RoutedEventArgs e)
    {
      var lb = sender as ListBox;
      var cm = lb.GetOverlayCommandMenu();
      if (cm != null)
        cm.DataContext = Vm;
      var playListTracks = new CustomPlaylistForListBox(lb) { HasAutoPlayNextFeature = true, CanShuffle = true };
      CommonPlayListImpl.SetPlayList(lb, playListTracks);

      DoMaeDragDrop(sender);
    }

    #endregion

    private void leftTreeView_Loaded(object sender, RoutedEventArgs e)
    {
      var tv = sender as WPFTreeViewMultiSelect;
      // this.playListTracks is null here if no list has loaded yet. The list handlers link it
      // later.
      playListTree = new PlayListForTreeImpl(nameof(MaeUserControl), tv, this.playListTracks);
      CommonPlayListImpl.SetPlayList(tv, playListTree);

      DoMaeDragDrop(sender);
    }

    /// <summary>
    /// Any sender that is not an ItemsControl gets no drag/drop. The four variables below are
    /// captured by both GetDragTarget and OnDrop, so a drop uses the values from the most recent
    /// target check.
    /// </summary>
    private void DoMaeDragDrop(object sender)
    {
      if (sender is not ItemsControl itemsControl)
        return;

      List<MediaTypes> mediaTypes = new();
      MediaTypes mediaType = default;
      string category = "";
      bool? isVideo = null;

      ListViewDragDropManager<object> acceptingDragDropMgr = new ListViewDragDropManager<object>(itemsControl, "MaeSimpleListBox")
      { MultipleDragDrop = true };
      // Items in inline edit mode cannot be dragged.
      acceptingDragDropMgr.IsSelectedItemDraggable +=
          d => !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem);
      acceptingDragDropMgr.OnStartDragging += d =>
      {
        if (sender is ListBox list)
          DragDropHelper.StartDragToExplorer(list.SelectedItems, d);
        if (sender is WPFTreeViewMultiSelect tree)
          DragDropHelper.StartDragToExplorer(tree.SelectedItems, d);
      };
      // Every drag is accepted at this stage. The real decision is made in GetDragTarget.
      acceptingDragDropMgr.CanAcceptData += d => true;
      acceptingDragDropMgr.GetDragTarget += (d) =>
      {
        // Search results are left out of the dragged files.
        var list = d.GetMediaFileVms().Where(mf => !mf.IsSearchResult).ToList();
        // Drags that start in a playlist are always rejected.
        if (DragDropHelper.IsSourceFromPlaylist(d))
          return DragInfo.eDropTarget.NONE;
        if (sender is ListBox listBox)
        {
          // A list target rejects drops in copy mode. Otherwise the target values come from the
          // items already in the list: their distinct media types, and the category, video flag
          // and media type of the first item. Example: a list holding two files of one media type
          // gives a count of 1. Mixed types give 2, and the drop is rejected below.
          if (Vm?.DeviceConfig.IsCopyMode == true)
            return DragInfo.eDropTarget.NONE;
          mediaTypes = listBox.ItemsSource.OfType<MediaFileVm>().Select(f => f.EditableData.MediaType.Value).Distinct().ToList();
          category = listBox.ItemsSource.OfType<MediaFileVm>().Select(f => f.EditableData.Category.Value).ToList().FirstOrDefault();
          isVideo = listBox.ItemsSource.OfType<MediaFileVm>().Select(f => f.Entity.IsVideo).FirstOrDefault();
          mediaType = listBox.ItemsSource.OfType<MediaFileVm>().Select(f => f.EditableData.MediaType.Value).ToList().FirstOrDefault();
        }
        else if (sender is WPFTreeViewMultiSelect)
        {
          // mediaTypes and category are reset, but mediaType and isVideo keep earlier values. For
          // other target kinds that does not matter, because the empty mediaTypes rejects the
          // drop.
          mediaTypes.Clear();
          category = "";
          if (d.TargetItem is CategoryItemView)
            return DragInfo.eDropTarget.NONE;
          if (d.TargetItem is GroupedCategoriesCollection categories)
          {
            // The drop is rejected when every dragged file's Category is already a group key in
            // this collection. This also rejects the drop when nothing is dragged.
            if (!list.Select(m => m.Category).Except(((SortedCollectionTs<GroupItem<MediaFileVm, CategoryVm>>)categories).ObservableList.OfType<CategoryGroup>().Select(g => g.Key)).Any())
              return DragInfo.eDropTarget.NONE;
            // category stays "", so a drop on a grouped collection changes only the media type.
            mediaType = categories.Category.MediaType;
            mediaTypes.Add(mediaType);
            isVideo = categories.Category.MediaType.IsVideo();
          }
          // A CategoryGroup target sets both the media type and the category name.
          if (d.TargetItem is CategoryGroup categoryGroup)
          {
            mediaType = categoryGroup.Key.MediaType;
            mediaTypes.Add(mediaType);
            isVideo = categoryGroup.Key.MediaType.IsVideo();
            category = categoryGroup.Key.Name;
          }
        }
        // Exactly one target media type is required. An empty list target, or a tree target of
        // another kind, fails here.
        if (mediaTypes.Count != 1)
          return DragInfo.eDropTarget.NONE;

        //to avoid drag/drop files in library to same category group in library
        if (list.Any(f => f.EditableData.Category.Value != category) || list.Any(f => f.EditableData.MediaType.Value != mediaTypes.FirstOrDefault()))
          return DragInfo.eDropTarget.ALL;

        // Reached when every dragged file already has the target category and media type.
        return DragInfo.eDropTarget.NONE;
      };
      acceptingDragDropMgr.OnDrop += (d) =>
      {
        var list = d.GetMediaFileVms().Where(mf => !mf.IsSearchResult);
        // isVideo comes from the last GetDragTarget call. Files whose video flag differs are
        // counted in one dialog and then left out.
        var notCompatible = list.OfType<MediaFileVm>().Where(f => f.Entity.IsVideo != isVideo);
        if (notCompatible.Any())
        {
          DragDropHelper.Dialogs.FormatMismatchDialog(notCompatible.Count(), isVideo == false);
        }

        var droppedFiles = list.Except(notCompatible).ToArray();

        // Both tag edits run inside CommandsManager.Default.WrapInOneCommand, so they are grouped
        // as one command.
        CommandsManager.Default.WrapInOneCommand(() =>
        {
          // A default media type means none was chosen, and an empty category means categories are
          // left unchanged.
          if (mediaType != default)
            EditTagCommand.CreateNew(MoColumns.MEDIATYPE, mediaType).Execute(droppedFiles);
          if (category != "")
            EditTagCommand.CreateNew(MoColumns.CATEGORY, category).Execute(droppedFiles);
        });
      };
    }

    /// <summary>
    /// sender is assumed to be a DuplicatesHidableControl. Its expanded height is copied to the
    /// enclosing MaeListBox, but only when a ListBoxItem and then a MaeListBox are found above it.
    /// </summary>
    private void DuplicatesControl_ExpandedHeightChanged(object sender, EventArgs e)
    {
      DuplicatesHidableControl duplicatesHidableControl = sender as DuplicatesHidableControl;

      ListBoxItem item = duplicatesHidableControl.FindAncestor<ListBoxItem>();
      if (item != null)
      {
        MaeListBox maeListBox = item.FindAncestor<MaeListBox>();
        if (maeListBox != null)
        {
          maeListBox.ExpandedControlHeight = duplicatesHidableControl.ExpandedHeight;
        }
      }
    }

    private void breadcrumbsControl_Loaded(object sender, RoutedEventArgs e)
    {
      (sender as BreadcrumbsControl)?.SetHandler(SearchProposalsHandler);
    }
  }

  /// <summary>
  /// Audio tab: uses the audio view model and the audio search proposal handler from
  /// MoManager.Instance.
  /// </summary>
  public class MaeUserControl_Audio : MaeUserControl
  {
    public MaeUserControl_Audio() : base(MaeTabVm.MaeTabType.Audio)
    {
    }
    protected override ISearchProposalsHandler SearchProposalsHandler => MoManager.Instance.MaeTabSearchProposalHandler_Audio;
  }
  /// <summary>
  /// Video tab: uses the video view model and the video search proposal handler.
  /// </summary>
  public class MaeUserControl_Video : MaeUserControl
  {
    public MaeUserControl_Video() : base(MaeTabVm.MaeTabType.Video)
    {
    }
    protected override ISearchProposalsHandler SearchProposalsHandler => MoManager.Instance.MaeTabSearchProposalHandler_Video;
  }

  /// <summary>
  /// Podcasts tab: uses the podcasts view model and the podcasts search proposal handler.
  /// </summary>
  public class MaeUserControl_Podcasts : MaeUserControl
  {
    public MaeUserControl_Podcasts() : base(MaeTabVm.MaeTabType.Podcasts)
    {
    }
    protected override ISearchProposalsHandler SearchProposalsHandler => MoManager.Instance.MaeTabSearchProposalHandler_Podcasts;
  }
}
