/*
 * Shows media items in a grid-column list whose column order, visibility and widths are restored
 * from per-tab settings and written back whenever the user changes them. The tab is picked by the
 * nearest Music, Mae or file-browser ancestor, tested in that order in both loading and saving.
 * Each row gets a hidable duplicates control, and loading that control nests a second instance of
 * this view built with the first as its parent. The nested instance hides its header, follows the
 * parent's horizontal scroll, binds its columns' widths and visibility to the parent's columns by
 * position, and mirrors the parent's later column additions, removals and moves.
 */
using BelsaTra.RSControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using TormeraComponents;
using TormeraComponents.Utils;
using GalaSoft.MvvmLight.Messaging;
using ManagedInterfaces;
using MediaManager;
using MediaManager.Config;
using MediaManager.ViewModel;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using LogHelper = MediaManager.LogHelper;

namespace CytaRo.MediaManager
{
  /// <summary>
  /// Interaction logic for ItemList_DetailsView.xaml
  /// </summary>
  public partial class ItemList_DetailsView : UserControl
  {
    /// <summary>
    /// Runs once for the type, before any instance exists. It changes the shared default ordered
    /// column lists of all three tabs: Autotag is removed when autotagging is unavailable, and ten
    /// more columns are removed in the freeware edition. The default visible lists are left as they
    /// are.
    /// </summary>
    static ItemList_DetailsView()
    {
      ListSourceProperty = DependencyProperty.Register("ListSource", typeof(IEnumerable), typeof(ItemList_DetailsView));

      List<MoColumns> columnsToAvoidForFreeware = new List<MoColumns>();
      if (!ItemFilters.CanAutotag) columnsToAvoidForFreeware.Add(MoColumns.Autotag);

      if (TormeraInfo.Instance.IsTormeraFreeware)
      {
        columnsToAvoidForFreeware.Add(MoColumns.CloudStatus);
        columnsToAvoidForFreeware.Add(MoColumns.ShowSyncStatus);
        columnsToAvoidForFreeware.Add(MoColumns.SpeedRating);
        columnsToAvoidForFreeware.Add(MoColumns.SpeedWikiAction);
        columnsToAvoidForFreeware.Add(MoColumns.SearchMusic);
        columnsToAvoidForFreeware.Add(MoColumns.BuyMusic);
        columnsToAvoidForFreeware.Add(MoColumns.BuyVideo);
        columnsToAvoidForFreeware.Add(MoColumns.PriceMusic);
        columnsToAvoidForFreeware.Add(MoColumns.PriceVideo);
        columnsToAvoidForFreeware.Add(MoColumns.Actions);
      }

      // Removing a column from a default order also affects loading: a saved order that still
      // holds that column no longer matches the defaults, so the layout is reset.
      foreach (MoColumns column in columnsToAvoidForFreeware)
      {
        MoSettings.Instance.MusicDefaultOrderedColumns.Remove(column);
        MoSettings.Instance.MaeDefaultOrderedColumns.Remove(column);
        MoSettings.Instance.FbDefaultOrderedColumns.Remove(column);
      }
    }

    /// <summary>
    /// Replaced by the current tab's defaults when the list loads. The width defaults below are one
    /// table shared by every tab.
    /// </summary>
    private List<MoColumns> defaultOrderedColumns = new List<MoColumns>();
    private List<MoColumns> defaultVisibleColumns = new List<MoColumns>();
    private Dictionary<MoColumns, double> defaultColumnWidths = MoSettings.Instance.DefaultColumnWidths;
    public ItemList_DetailsView()
    {
      InitializeComponent();

      // Gives the list a playlist that can shuffle and moves on to the next item automatically.
      CustomPlaylistForListBox list = new CustomPlaylistForListBox(this.MainList);
      list.HasAutoPlayNextFeature = true;
      list.CanShuffle = true;
      CommonPlayListImpl.SetPlayList(this.MainList, list);
    }
    /// <summary>
    /// Key is a parent column and value is this nested view's column at the same position. It is
    /// filled only in nested instances and used to copy cell templates and to mirror the parent's
    /// column changes.
    /// </summary>
    private readonly Dictionary<WPFGridViewColumn, WPFGridViewColumn> columnsMap = new Dictionary<WPFGridViewColumn, WPFGridViewColumn>();
    /// <summary>
    /// Null for a top-level view and set only through the constructor below for nested duplicate
    /// views.
    /// </summary>
    private readonly ItemList_DetailsView parent;
    public ItemList_DetailsView(ItemList_DetailsView parent) : this()
    {
      this.parent = parent;
    }

    public static readonly DependencyProperty ListSourceProperty;
    public IEnumerable ListSource
    {
      get { return (IEnumerable)GetValue(ListSourceProperty); }
      set { SetValue(ListSourceProperty, value); }
    }
    /// <summary>
    /// A lazy query over the grid's current columns that skips any column that is not a
    /// MoGridViewColumn.
    /// </summary>
    private IEnumerable<MoGridViewColumn> Mo_Columns => this.ItemList.Columns.OfType<MoGridViewColumn>();

    private void MainList_Loaded(object sender, RoutedEventArgs e)
    {
      var listBox = sender as ListBox;
      // Searched from this control, not from the list box, so the first ScrollViewer in this
      // view's visual tree is used.
      var scrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(this);
      ApplyMarginBindingForOverlay(listBox);
      // The overlay margin follows the horizontal scroll (see ApplyMarginBindingForOverlay). Each
      // time it changes, header visibility is recomputed at Render priority, after layout has
      // moved the headers.
      var marginDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(OverlayHelper.MarginProperty, typeof(UIElement));
      EventHandler marginChanged = (s, a) =>
      {
        UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, (Action)(() => this.OnHScrollChanged(scrollViewer)));
      };
      marginDescriptor.AddValueChanged(listBox, marginChanged);
      // The handler removes itself, so the margin subscription lasts only until the list unloads.
      RoutedEventHandler onUnloaded = null;
      onUnloaded = (s, a) =>
      {
        marginDescriptor.RemoveValueChanged(listBox, marginChanged);
        listBox.Unloaded -= onUnloaded;
      };
      listBox.Unloaded += onUnloaded;

      List<MoColumns> cols;
      List<MoColumns> ordered;
      Dictionary<MoColumns, double> allWidths;
      // If no known tab is an ancestor, the method logs and returns. The XAML columns stay as
      // declared, and no save handlers, drag-drop or duplicate syncing are set up.
      if (GUIUtils.FindAncestor<MusicUserControl>(this) != null)
      {
        this.defaultOrderedColumns = MoSettings.Instance.MusicDefaultOrderedColumns;
        this.defaultVisibleColumns = MoSettings.Instance.MusicDefaultVisibleColumns;
        cols = MoSettings.Instance.MusicVisibleColumns;
        ordered = MoSettings.Instance.MusicOrderedColumns;
        allWidths = MoSettings.Instance.MusicColumnWidths;
      }
      else if (GUIUtils.FindAncestor<MaeUserControl>(this) != null)
      {
        this.defaultOrderedColumns = MoSettings.Instance.MaeDefaultOrderedColumns;
        this.defaultVisibleColumns = MoSettings.Instance.MaeDefaultVisibleColumns;
        cols = MoSettings.Instance.MaeVisibleColumns;
        ordered = MoSettings.Instance.MaeOrderedColumns;
        allWidths = MoSettings.Instance.MaeColumnWidths;
      }
      else if (GUIUtils.FindAncestor<FileBrowserUserControl>(this) != null)
      {
        this.defaultOrderedColumns = MoSettings.Instance.FbDefaultOrderedColumns;
        this.defaultVisibleColumns = MoSettings.Instance.FbDefaultVisibleColumns;
        cols = MoSettings.Instance.FbVisibleColumns;
        ordered = MoSettings.Instance.FbOrderedColumns;
        allWidths = MoSettings.Instance.FbColumnWidths;
      }
      else
      {
        LogHelper.Logger.Info("Details view - tab wasn't found in list, MainList_loaded cases");
        return;
      }

      // Keeps the defaults' order but drops columns this grid does not define. Example: defaults
      // [A,B,C] and grid columns {C,A} give [A,C].
      defaultOrderedColumns = defaultOrderedColumns.Intersect(Mo_Columns.Select(c => c.MoColumn)).ToList();

      // This is a set comparison, so a saved order with the same members in a different order is
      // kept. Any extra or missing member resets the layout to the defaults and saves it.
      if (defaultOrderedColumns.Except(ordered).Any() || ordered.Except(defaultOrderedColumns).Any())
      {
        ordered = defaultOrderedColumns.ToList();
        this.CreateColumns(this.defaultOrderedColumns, this.defaultVisibleColumns, this.defaultColumnWidths);
        this.SaveColumns();
      }
      else
      {
        // Every entry in the saved order needs a width entry in allWidths, because CreateColumns
        // reads it with the dictionary indexer.
        this.CreateColumns(ordered, cols, allWidths);
      }

      // Attached after the columns are built, so the Clear and Add calls of the initial build do
      // not trigger saves. Later changes place the checkbox column and then save.
      this.ItemList.Columns.CollectionChanged += (s, a) => this.OnColumnsCollectionChanged();
      // Any MoGridViewColumn message passes SaveColumns to DelayHelper.Delay with 500.
      Messenger.Default.Register(this, (MoGridViewColumn a) => DelayHelper.Delay(500, this.SaveColumns));

      if (this.DataContext is TabBaseVm vm)
      {
        // Only a TabBaseVm that is the DataContext at load time is watched for the
        // multiple-selection toggle.
        vm.ViewOptions.IfSpecificPropertyChanged(OnUpdateCheckBoxColumn, nameof(vm.ViewOptions.IsMultipleSelectionEnabled));
      }

      InitializeSimpleDragDrop(MainList);

      // Runs only in nested duplicate views, after their own columns are built, so column counts
      // can be compared with the parent's.
      if (this.parent is not null)
      {
        this.OnLoadedDuplicates();
      }
    }

    /// <summary>
    /// Lets several selected items be dragged at once. Dragging is refused while the source item is
    /// in inline edit mode, the selection goes to the explorer drag helper, and every drop target
    /// is reported as a hierarchy target.
    /// </summary>
    public static void InitializeSimpleDragDrop(ListBox listBox)
    {
      var mManagerBox = new DragDropManager.ListViewDragDropManager<object>((FrameworkElement)listBox, "ListBoxTracks");
      mManagerBox.MultipleDragDrop = true;

      mManagerBox.IsSelectedItemDraggable += (DragDropManager.DragInfo d) =>
      {
        // if in edit mode drag should be disabled
        return !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem);
      };

      mManagerBox.OnStartDragging += (IDataObject d) =>
      {
        DragDropHelper.StartDragToExplorer(listBox.SelectedItems, d);
      };

      mManagerBox.GetDragTarget += (DragDropManager.DropInfo d) =>
      {
        return DragDropManager.DragInfo.eDropTarget.HierarchyTarget;
      };
    }

    /// <summary>
    /// When the list is loaded this method is making a binding between the width of the horizontal scroll bar and 
    /// the margin of the items - 
    /// in order to enable and disable duplicates view when needed
    /// </summary>
    /// <param name="listBox"></param>
    public static void ApplyMarginBindingForOverlay(ListBox listBox)
    {
      // Without a ScrollViewer in the tree yet, no binding is set and the overlay margin keeps its
      // current value.
      var scrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(listBox);

      if(scrollViewer is null)
      {
        return;
      }

      var multiBinding = new MultiBinding()
      {
        Converter = new ScrollToOverlayMarginMultiConverter()
      };
      multiBinding.Bindings.Add(new Binding(nameof(ScrollViewer.ExtentWidth))
      {
        Source = scrollViewer
      });
      multiBinding.Bindings.Add(new Binding(nameof(ScrollViewer.ViewportWidth))
      {
        Source = scrollViewer
      });
      multiBinding.Bindings.Add(new Binding(nameof(ScrollViewer.HorizontalOffset))
      {
        Source = scrollViewer
      });

      // The right margin equals the content width hidden to the right of the viewport. Example:
      // extent 1200, viewport 800 and offset 150 give 1200-800-150 = 250.
      listBox.SetBinding(OverlayHelper.MarginProperty, multiBinding);
    }

    private class ScrollToOverlayMarginMultiConverter : IMultiValueConverter
    {
      public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
      {
        // Sources still unresolved come in as UnsetValue, and casting them to double would throw,
        // so a zero thickness is returned.
        if(values.Any(v => v == DependencyProperty.UnsetValue))
        {
          return new Thickness();
        }

        double extentWidth = (double)values[0];
        double viewPortWidth = (double)values[1];
        double horOffset = (double)values[2];

        return new Thickness(0, 0, extentWidth - viewPortWidth - horOffset, 0);
      }

      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
      {
        throw new NotSupportedException();
      }
    }
    /// <summary>
    /// The checkbox column is placed before saving, so the saved order reflects the final column
    /// layout.
    /// </summary>
    private void OnColumnsCollectionChanged()
    {
      this.OnUpdateCheckBoxColumn();
      this.SaveColumns();
    }

    /// <summary>
    /// With multiple selection on, CheckBoxColumn is inserted at index 0 or moved there. With it
    /// off, the column is removed if present. Without a TabBaseVm DataContext, nothing changes.
    /// </summary>
    private void OnUpdateCheckBoxColumn()
    {
      TabBaseVm vm = this.DataContext as TabBaseVm;
      if (vm == null) 
        return;

      int currentIndex = this.ItemList.Columns.IndexOf(this.CheckBoxColumn);
      if (vm.ViewOptions.IsMultipleSelectionEnabled)
      {
        if (currentIndex == -1)
        {
          this.ItemList.Columns.Insert(0, this.CheckBoxColumn);
        }
        else if (currentIndex != 0)
        {
          this.ItemList.Columns.Move(currentIndex, 0);
        }
      }
      else if (currentIndex >= 0)
      {
        this.ItemList.Columns.RemoveAt(currentIndex);
      }
    }

    /// <summary>
    /// The saved order is the grid's current order of MoGridViewColumns, and the visible set is
    /// those with IsVisible. A width of 0 is replaced by the shared default, or by 100 when no
    /// default exists. If no tab ancestor is found, nothing is stored.
    /// </summary>
    internal void SaveColumns()
    {
      var userColumnWidths = new Dictionary<MoColumns, double>();
      var columns = this.Mo_Columns.ToList();
      var orderedColumns = columns.Select(c => c.MoColumn).ToList();
      var visibleColumns = columns.Where(c => c.IsVisible).Select(c => c.MoColumn).ToList();

      columns.ForEach(c =>
        userColumnWidths[c.MoColumn] = c.Width != 0 ? c.Width : (defaultColumnWidths.TryGetValue(c.MoColumn, out double v) ? v : 100)
      );
      if (GUIUtils.FindAncestor<MusicUserControl>(this) != null)
      {
        MoSettings.Instance.MusicOrderedColumns = orderedColumns;
        MoSettings.Instance.MusicVisibleColumns = visibleColumns;
        MoSettings.Instance.MusicColumnWidths = userColumnWidths;
      }
      else if (GUIUtils.FindAncestor<MaeUserControl>(this) != null)
      {
        MoSettings.Instance.MaeOrderedColumns = orderedColumns;
        MoSettings.Instance.MaeVisibleColumns = visibleColumns;
        MoSettings.Instance.MaeColumnWidths = userColumnWidths;
      }
      else if (GUIUtils.FindAncestor<FileBrowserUserControl>(this) != null)
      {
        MoSettings.Instance.FbOrderedColumns = orderedColumns;
        MoSettings.Instance.FbVisibleColumns = visibleColumns;
        MoSettings.Instance.FbColumnWidths = userColumnWidths;
      }
    }

    /// <summary>
    /// Mo_Columns is copied before Clear because the same column objects are re-added. Only columns
    /// already in the grid can be placed, names in the order without a matching column are skipped,
    /// and columns absent from the order stay out of the grid.
    /// </summary>
    private void CreateColumns(List<MoColumns> orderedColumns, List<MoColumns> visibleColumns, Dictionary<MoColumns, double> columnWidths)
    {
      var columns = Mo_Columns.ToList();
      this.ItemList.Columns.Clear();
      foreach (var moColumn in orderedColumns)
      {
        var column = columns.FirstOrDefault(c => c.MoColumn == moColumn);
        if (column != null)
        {
          this.ItemList.Columns.Add(column);
          column.IsVisible = visibleColumns.Contains(moColumn);
          // Throws KeyNotFoundException when the width table has no entry for a listed column.
          column.Width = columnWidths[moColumn];
        }
      }
      // Clear also removed the checkbox column, so it is put back according to the current
      // selection mode.
      this.OnUpdateCheckBoxColumn();
    }

    private void OnHScrollChanged(ScrollViewer scrollViewer)
    {
      if(scrollViewer is null)
      {
        return;
      }

      // Top-level view: a column counts as scroll-visible when its header overlaps the viewport.
      // Example: a header at X = -50 with width 80 ends at 30 ≥ 0, so it is visible. At X = -100
      // its right edge is -20, so it is not.
      if (this.parent is null)
      {
        foreach (var moColumn in this.ItemList.Columns.OfType<MoGridViewColumnBase>())
        {
          if (moColumn.Header is FrameworkElement h)
          {
            var headerPosition = h.TranslatePoint(new Point(), scrollViewer);
            bool isVisible = headerPosition.X + h.ActualWidth >= 0 && headerPosition.X <= scrollViewer.ViewportWidth;

            moColumn.SetScrollVisible(isVisible);
          }
        }
      }
      else // this instance is of a duplicate
      {
        // Nested view: copies each parent column's current cell template onto the paired column.
        foreach (var kvp in this.columnsMap)
        {
          kvp.Value.CellTemplate = kvp.Key.CellTemplate;
        }
      }
    }

    /// <summary>
    /// Rebuilding clears and adds columns, which raises the collection handler, so the default
    /// layout is saved too.
    /// </summary>
    private void DefaultBtn_Click(object sender, RoutedEventArgs e)
    {
      this.CreateColumns(this.defaultOrderedColumns, this.defaultVisibleColumns, this.defaultColumnWidths);
    }

    private void SelectAll_Click(object sender, RoutedEventArgs e)
    {
      // Only MoGridViewColumns are affected. Visibility changes are saved through the column
      // checkbox handler, not here.
      this.ItemList.Columns.OfType<MoGridViewColumn>().ForEach(c => c.IsVisible = true);
    }

    private void PathBtn_Click(object sender, RoutedEventArgs e)
    {
      var path = (sender as Button)?.Tag as string;
      if (path != null)
      {
        // The prefix test ignores case, so "https" and "HTTP" links also open in the browser.
        if (path.StartsWith("http", StringComparison.OrdinalIgnoreCase))
        {
          BrowsingHelper.openUrl(path, false);
        }
        else if (path.Substring(1, 1).Equals(":"))
        {
          string h = "explorer.exe";
          string a = "/select, \"" + path.Replace("\"", string.Empty) + "\"";
          System.Diagnostics.Process.Start(h, a);
        }
      }
    }

    private void PART_HeaderGripper_Loaded(object sender, RoutedEventArgs e)
    {
      (sender as FrameworkElement).Cursor = Cursors.SizeWE;
    }

    private void MediaTypeListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var c = sender as FrameworkElement;
      // Forwards to the CellControl held in the sender's Tag, only while the sender is visible.
      if (c.IsVisible)
        (c.Tag as CellControl)?.MediaTypeListView_SelectionChanged(e);
    }


    private void ColumnCheckbox_VisibilityChanged(object sender, RoutedEventArgs e)
    {
      this.SaveColumns();
    }

    /// <summary>
    /// The columns are assigned each time the popup becomes visible, so it always lists the grid's
    /// current columns.
    /// </summary>
    private void PopupItemsControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var ij = sender as ItemsControl;
      if (ij.IsVisible)
      {
        ij.ItemsSource = this.Mo_Columns;
      }
    }

    private void ListViewItem_Loaded(object sender, RoutedEventArgs e)
    {
      var listItem = sender as ListViewItem;
      var grid = (GUIUtils.FindVisualChild<GridViewRowPresenter>(listItem) as FrameworkElement)?.Parent as Grid;
      // The guard keeps a row from getting a second duplicates control when its Loaded event fires
      // again.
      if (grid is not null && !grid.Children.OfType<DuplicatesHidableControl>().Any())
      {
        var control = new DuplicatesHidableControl()
        {
          HorizontalAlignment = HorizontalAlignment.Left,
          WidthMode = DuplicatesControl.WidthModes.SameAsItemsPanel
        };
        grid.Children.Add(control);

        // The left margin follows the horizontal offset but stops where the control's right edge
        // meets the item's right edge. Example: offset 300, item width 1000 and control width 800
        // give a left margin of min(300, 200) = 200.
        var binding = new MultiBinding()
        {
          Converter = new GetDetailsViewDuplicatesMarginConverter(),
          Bindings = {
            new Binding() {
              Path = new PropertyPath(nameof(ScrollViewer.HorizontalOffset)),
              RelativeSource = new RelativeSource()
              {
                AncestorType = typeof(ScrollViewer)
              }
            },
            new Binding() {
              Path = new PropertyPath(FrameworkElement.ActualWidthProperty),
              RelativeSource = new RelativeSource(RelativeSourceMode.Self)
            },
            new Binding() {
              Path = new PropertyPath(FrameworkElement.ActualWidthProperty),
              Source = listItem
            }
          }
        };
        control.SetBinding(FrameworkElement.MarginProperty, binding);

        // The control is as wide as the enclosing VirtualizingPanel, not as the row's columns.
        control.SetBinding(FrameworkElement.WidthProperty, new Binding()
        {
          Path = new PropertyPath(FrameworkElement.ActualWidthProperty),
          RelativeSource = new RelativeSource()
          {
            AncestorType = typeof(VirtualizingPanel)
          }
        });
        control.DuplicatesControlLoaded += this.OnDuplicatesControlLoaded;

      }

      // The fixed row height moves to the first visual child, and the item's height becomes NaN so
      // the item sizes to its content, including the added control.
      if(GUIUtils.FindVisualChild<DependencyObject>(listItem) is FrameworkElement rowPresenter)
      {
        rowPresenter.Height = listItem.Height;
        listItem.Height = double.NaN;
      }
    }

    private void OnDuplicatesControlLoaded(object sender, EventArgs e)
    {
      var sourceControl = sender as DuplicatesControl;

      // Only a Border named ExpandedContent hosts the nested view. Without one, nothing is
      // created.
      var contentBorder = GUIUtils.FindVisualChildren<Border>(sourceControl).FirstOrDefault(b => b.Name == "ExpandedContent");
      if (contentBorder is not null)
      {
        // Passing this view as parent makes the new instance run OnLoadedDuplicates when it loads.
        // It ignores the mouse wheel, and its scroll bar is hidden because its horizontal offset
        // follows this view.
        var detailsView = new ItemList_DetailsView(this);
        ListBoxHelper.SetIgnoreMouseWheel(detailsView, true);
        ScrollViewer.SetHorizontalScrollBarVisibility(detailsView.MainList, ScrollBarVisibility.Hidden);
        // The binding has no source, so "AllFiles" resolves against the nested view's inherited
        // DataContext.
        detailsView.SetBinding(ListSourceProperty, new Binding() { Path = new PropertyPath("AllFiles") });
        contentBorder.Child = detailsView;

        OverlayHelper.SetOverlayCommandMenu(detailsView.MainList, sourceControl.CommandMenu);
      }
    }

    private class GetDetailsViewDuplicatesMarginConverter : CytaRo.Converters.OneWayMultiConverter<double, double, double>
    {
      protected override object Convert(double offset, double width, double parentItemWidth, object parameter)
      {
        return new Thickness(Math.Min(offset, parentItemWidth - width), 0, 0, 0);
      }
    }

    /// <summary>
    /// Hides the header row, copies each horizontal scroll change of the parent's list onto this
    /// list, and unhooks that handler on unload.
    /// </summary>
    private void OnLoadedDuplicates()
    {
      if (GUIUtils.FindVisualChild<GridViewHeaderRowPresenter>(this) is GridViewHeaderRowPresenter header)
      {
        header.Visibility = Visibility.Collapsed;
      }

      var sourceScrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(this.parent.MainList);
      if(sourceScrollViewer is not null)
      {
        var targetScrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(this.MainList);
        if(targetScrollViewer is not null)
        {
          sourceScrollViewer.ScrollChanged += sourceScrollViewer_ScrollChanged;
          this.Unloaded += (s, e) =>
          {
            sourceScrollViewer.ScrollChanged -= sourceScrollViewer_ScrollChanged;
          };

          void sourceScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
          {
            targetScrollViewer.ScrollToHorizontalOffset((sender as ScrollViewer).HorizontalOffset);
          }
        }
      }

      // Columns are paired by position, so both grids must list the same columns in the same
      // order. On a count mismatch, no pairing, width or visibility binding, or change mirroring
      // is set up.
      if (this.ItemList.Columns.Count != this.parent.ItemList.Columns.Count)
        return;

      this.columnsMap.Clear();

      for (int i = 0; i < this.ItemList.Columns.Count; i++)
      {

        var parentColumn = this.parent.ItemList.Columns[i] as WPFGridViewColumn;
        var dupColumn = this.ItemList.Columns[i] as WPFGridViewColumn;

        this.columnsMap.Add(parentColumn, dupColumn);

        // Width and visibility become one-way copies of the parent column, so resizing or hiding a
        // parent column updates the duplicate rows.
        BindingOperations.SetBinding(dupColumn, GridViewColumn.WidthProperty, new Binding(nameof(WPFGridViewColumn.Width))
        {
          Source = parentColumn
        });
        BindingOperations.SetBinding(dupColumn, WPFGridViewColumn.IsVisibleProperty, new Binding(nameof(WPFGridViewColumn.IsVisible))
        {
          Source = parentColumn
        });
      }
      // The parent's checkbox column, added and removed with multiple selection, pairs with this view's own.
      this.columnsMap[this.parent.CheckBoxColumn] = this.CheckBoxColumn;

      this.parent.ItemList.Columns.CollectionChanged += this.OnParentColumnsCollectionChanged;
      this.Unloaded += (s, e) =>
      {
        this.parent.ItemList.Columns.CollectionChanged -= this.OnParentColumnsCollectionChanged;
      };
    }

    /// <summary>
    /// Single-item additions insert the paired column at the parent's index clamped to this grid's
    /// count. Example: a parent insert at index 5 into a grid of 3 columns inserts at 3. Single
    /// removals remove the paired column. Moves use the same indexes here. A reset re-adds paired
    /// columns in the parent's order. Other changes are ignored.
    /// </summary>
    private void OnParentColumnsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          if (e.NewItems.Count == 1)
          {
            if (e.NewItems[0] is WPFGridViewColumn addedCol && this.columnsMap.TryGetValue(addedCol, out var addedDup))
              this.ItemList.Columns.Insert(Math.Min(Math.Max(e.NewStartingIndex, 0), this.ItemList.Columns.Count), addedDup);
          }
          break;
        case NotifyCollectionChangedAction.Remove:
          if (e.OldItems.Count == 1 && e.OldItems[0] is WPFGridViewColumn removedCol && this.columnsMap.TryGetValue(removedCol, out var removedDup))
            this.ItemList.Columns.Remove(removedDup);
          break;
        case NotifyCollectionChangedAction.Move:
          var movedCol = this.ItemList.Columns[e.OldStartingIndex];
          this.ItemList.Columns.RemoveAt(e.OldStartingIndex);
          this.ItemList.Columns.Insert(e.NewStartingIndex, movedCol);
          break;
        case NotifyCollectionChangedAction.Reset:
          this.ItemList.Columns.Clear();
          (sender as IList).OfType<WPFGridViewColumn>().ForEach(AddColumn);
          break;
        default:
          break;
      }
    }

    private void AddColumn(WPFGridViewColumn sourceColumn)
    {
      if (sourceColumn is null)
        return;

      if (this.columnsMap.TryGetValue(sourceColumn, out var duplicateColumn))
        this.ItemList.Columns.Add(duplicateColumn);
    }

    private void MainList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Null entries are removed from the selection as soon as they are added.
      if (e.AddedItems?.Contains(null) == true)
        this.MainList.SelectedItems.Remove(null);
    }

    private void FilterText_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // When the element becomes hidden, its header's filter text is cleared, but only if it holds
      // any text.
      if (e.NewValue is bool b && !b)
      {
        if(sender as DependencyObject is DependencyObject source)
        {
          if(GUIUtils.FindAncestor<WPFGridViewColumnHeader>(source) is WPFGridViewColumnHeader header)
          {
            if (!string.IsNullOrEmpty(header.FilterText))
            {
              header.FilterText = null;
            }
          }
        }
      }
    }
  }
}
