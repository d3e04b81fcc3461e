/*
 * Shows view-model items in a GridView-based list, connects the list to a business-logic object
 * and a playlist helper, sorts rows by clicked column headers, and stores column visibility, width
 * and order plus the sort column and direction in the config returned by
 * businessLogic.getMoConfig(). The constructor attaches an overlay command menu, and init later
 * hands that menu the business logic, view type and playlist. On Loaded the columns are captured
 * into columnsPosInfo; if init has run by then, the saved layout is applied and column change
 * events are subscribed. columnsPosInfo is the shared state that showing, hiding, saving, loading
 * and the header context menu all read and write. Width and collection changes on the columns
 * trigger a save unless canSaveColumnsPosInfo is false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using BelsaTra.Utils;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Globalization;

using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;

using System.Windows.Input;
using System.Windows.Data;
using MOP;

namespace CytaRo
{
    /// <summary>
    /// Subclasses supply the GridView columns; each header must be a GridViewColumnHeader whose Tag
    /// holds a MoColumn, because getColumn, initColumnsPos and updateColumnPosInfo cast header.Tag
    /// directly.
    /// </summary>
    abstract class MoListViewCtrl : WPFListView, IMoViewGui, IMoView
    {               
        /// <summary>
        /// Set by init and passed back to the business logic and playlist as the key that
        /// identifies this view.
        /// </summary>
        private MoView viewType;
        /// <summary>
        /// Null until init runs; OnLoaded and OnSelectionChanged test for null before using it.
        /// </summary>
        protected IMoTabBusinessLogic businessLogic = null;
        protected UVListViewModel viewModel = null;

        /// <summary>
        /// Created in init; the keyboard, mouse, focus and selection handlers call into it.
        /// </summary>
        public PlayListForListBoxImpl playListImpl;

        // Column sorting info
        GridViewColumnHeader crtSortColumnHeader = null;
        /// <summary>
        /// Direction of the current sort; refreshSortInfo can change it before any header is
        /// assigned.
        /// </summary>
        ListSortDirection crtSortDirection = ListSortDirection.Ascending;
        /// <summary>
        /// Column type read from config that still has to be matched to a header; 0 means nothing
        /// is pending, and checkSortInfoChanged clears it only once a matching column is present in
        /// the grid.
        /// </summary>
        MoColumn newSortColumnType = 0;

        /// <summary>
        /// Holds ColumnPosInfo objects. An entry stays in the list after its column is removed from
        /// the grid, so the column can be re-inserted later with its width and index.
        /// </summary>
        protected ArrayList columnsPosInfo = new ArrayList();
        /// <summary>
        /// False while applySavedColumnsPosInfo rearranges columns; each insert, move and width
        /// change raises events that would otherwise save a half-applied layout.
        /// </summary>
        protected bool canSaveColumnsPosInfo = true;

        /// <summary>
        /// Config key for both the column layout and the sort info; refreshColumnsPosInfo(string)
        /// can replace it.
        /// </summary>
        private string cfgId;

        public MoListViewCtrl(string cfgId)
        {
            this.cfgId = cfgId;
            this.Loaded += new RoutedEventHandler(OnLoaded);
            // init later reads this same instance back and casts it to CommandMenuMop to give it
            // the business logic, view type and playlist.
            OverlayHelper.SetOverlayCommandMenu(this, new CommandMenuMop());
            OverlayHelper.SetHorizontalAlignment(this, HorizontalAlignment.Right);
        }

        #region Events
        protected virtual void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs before the null check, so columnsPosInfo reflects the declared columns even
            // without business logic; the steps after it need the config.
            initColumnsPos();

            if (businessLogic == null) return;

            // Runs before initColumnsEvents, so on the first load the column moves made here raise
            // no save handlers.
            applySavedColumnsPosInfo();

            initColumnsEvents();

            var scrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(this);

            // The right margin equals the width of content still to the right of the viewport. For
            // example, extent 1200, viewport 800 and offset 100 give a right margin of 300;
            // scrolled fully right, it is 0.
            var converter = new ScrollToOverlayMarginMultiConverter();
            var binding = new System.Windows.Data.MultiBinding { Converter = converter };
            binding.Bindings.Add(new Binding("ExtentWidth") { Source = scrollViewer });
            binding.Bindings.Add(new Binding("ViewportWidth") { Source = scrollViewer });
            binding.Bindings.Add(new Binding("HorizontalOffset") { Source = scrollViewer });
            SetBinding(OverlayHelper.MarginProperty, binding);

        }

        /// <summary>
        /// Turns the scroll viewer's ExtentWidth, ViewportWidth and HorizontalOffset, in that
        /// binding order, into a right margin for the overlay.
        /// </summary>
        private class ScrollToOverlayMarginMultiConverter : IMultiValueConverter
        {

            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // A binding that has not resolved yet yields UnsetValue; returning an empty
                // Thickness avoids failing double casts.
                if (values.Any(v => v == DependencyProperty.UnsetValue)) return new Thickness();

                var extentWidth = (double)values[0];
                var viewportWidth = (double)values[1];
                var horizontalOffset = (double)values[2];
                return new Thickness(0, 0, (extentWidth - viewportWidth - horizontalOffset), 0);

            }

            /// <summary>
            /// The binding is one-way, so converting back is not supported.
            /// </summary>
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }

        }
        #endregion

        /// <summary>
        /// Pairs a column type with the name used for it in the stored config strings.
        /// </summary>
        protected class ColumnCfgInfo
        {
            public readonly MoColumn type;
            public readonly string cfgName;

            public ColumnCfgInfo(MoColumn type, string cfgName)
            {
                this.type = type;
                this.cfgName = cfgName;
            }
        }

        /// <summary>
        /// Layout state for one column. userVisible is the user's choice, while actualVisible also
        /// reflects canShowColumn, so a column hidden by a condition comes back once the condition
        /// allows it.
        /// </summary>
        protected class ColumnPosInfo
        {
            public readonly MoColumn type;
            public readonly string name;
            public bool userVisible;  // Set by code or by user
            public bool actualVisible;  // Set by conditions
            public double width;            
            public int idx;
            /// <summary>
            /// Set only by removeColumn; addColumn re-inserts this instance, so showing a column
            /// that is not in the grid depends on an earlier removeColumn for the same entry.
            /// </summary>
            public GridViewColumn column = null;
            
            public ColumnPosInfo(MoColumn type, string name, bool userVisible, double width, int idx)
            {
                this.type = type;
                this.name = name;
                this.userVisible = userVisible;
                // Starts equal to userVisible; callers combine it with canShowColumn afterwards.
                this.actualVisible = userVisible;
                this.width = width;
                this.idx = idx;
            }
        }

        /// <summary>
        /// Maps column types to config names, used in both directions by linear search. Some names
        /// differ from the enum (Title is stored as "TrackName", DiskTime as "Year").
        /// updateColumnsVisibility processes only the types listed here, and a type missing from
        /// the table is saved with an empty name that reading skips.
        /// </summary>
        protected static IList<ColumnCfgInfo> columnsCfgInfo = new ReadOnlyCollection<ColumnCfgInfo>(new ColumnCfgInfo[]
        {
            new ColumnCfgInfo(MoColumn.MoTabType, "MoTabType"),
            new ColumnCfgInfo(MoColumn.MaeType, "MaeType"),
            new ColumnCfgInfo(MoColumn.Title, "TrackName"),
            new ColumnCfgInfo(MoColumn.SearchForTags, "SearchForTags"),
            new ColumnCfgInfo(MoColumn.Duplicates, "Duplicates"),

            new ColumnCfgInfo(MoColumn.TitlePure, "PureTitle"),
            new ColumnCfgInfo(MoColumn.TitleSuffix, "TitleSuffix"),
            new ColumnCfgInfo(MoColumn.Artist, "Artist"),
            new ColumnCfgInfo(MoColumn.AlbumArtist, "AlbumArtist"),
            new ColumnCfgInfo(MoColumn.Album, "Album"),
            new ColumnCfgInfo(MoColumn.DiskTime, "Year"),
            new ColumnCfgInfo(MoColumn.DiskNb, "TrackNumber"),
            new ColumnCfgInfo(MoColumn.Genre, "Genre"),
            new ColumnCfgInfo(MoColumn.SongDuration, "SongDuration"),
            new ColumnCfgInfo(MoColumn.Quality, "Quality"),
            new ColumnCfgInfo(MoColumn.QualityScore, "QualityScore"),
            new ColumnCfgInfo(MoColumn.Time, "RecordingTime"),
            new ColumnCfgInfo(MoColumn.Resolution, "Resolution"),
            new ColumnCfgInfo(MoColumn.Bitrate, "Bitrate"),
            new ColumnCfgInfo(MoColumn.Size, "Size"),
            new ColumnCfgInfo(MoColumn.Folder, "Path"),
            new ColumnCfgInfo(MoColumn.File, "FileName"),
            new ColumnCfgInfo(MoColumn.Format, "Format"),
            new ColumnCfgInfo(MoColumn.Source, "Source"),
            new ColumnCfgInfo(MoColumn.Visible, "Visible"),
            new ColumnCfgInfo(MoColumn.Reviewed, "Reviewed"),

            new ColumnCfgInfo(MoColumn.MovieActors, "MovieActors"),
            new ColumnCfgInfo(MoColumn.MovieDirectors, "MovieDirectors"),
            new ColumnCfgInfo(MoColumn.MovieProducers, "MovieProducers"),
            new ColumnCfgInfo(MoColumn.MovieWriters, "MovieWriters"),
            new ColumnCfgInfo(MoColumn.MovieStudio, "MovieStudio"),

            new ColumnCfgInfo(MoColumn.TvShow, "TvShow"),
            new ColumnCfgInfo(MoColumn.TvSeasonNumber, "TvSeasonNumber"),
            new ColumnCfgInfo(MoColumn.TvEpisodeNumber, "TvEpisodeNumber"),
            new ColumnCfgInfo(MoColumn.TvNetworkName, "TvNetworkName")
        });

        #region Properties
        /// <summary>
        /// Header style for the ascending arrow; updateSortInfo applies it to the sorted header.
        /// </summary>
        public Style GridViewColumnHeaderSortUpStyle
        {
            get { return (Style)GetValue(GridViewColumnHeaderSortUpStyleProperty); }
            set { SetValue(GridViewColumnHeaderSortUpStyleProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so the default is null.
        /// </summary>
        public static readonly DependencyProperty GridViewColumnHeaderSortUpStyleProperty =
            DependencyProperty.Register("GridViewColumnHeaderSortUpStyle", typeof(Style), typeof(MoListViewCtrl), null);

        public Style GridViewColumnHeaderSortDownStyle
        {
            get { return (Style)GetValue(GridViewColumnHeaderSortDownStyleProperty); }
            set { SetValue(GridViewColumnHeaderSortDownStyleProperty, value); }
        }

        public static readonly DependencyProperty GridViewColumnHeaderSortDownStyleProperty =
            DependencyProperty.Register("GridViewColumnHeaderSortDownStyle", typeof(Style), typeof(MoListViewCtrl), null);

        public Style GridViewColumnHeaderNormalStyle
        {
            get { return (Style)GetValue(GridViewColumnHeaderNormalStyleProperty); }
            set { SetValue(GridViewColumnHeaderNormalStyleProperty, value); }
        }

        public static readonly DependencyProperty GridViewColumnHeaderNormalStyleProperty =
            DependencyProperty.Register("GridViewColumnHeaderNormalStyle", typeof(Style), typeof(MoListViewCtrl), null);

        #endregion
        
        #region Public Methods
        /// <summary>
        /// Stores the collaborators, registers this control as the Complex GUI for viewType, builds
        /// and registers the playlist, and hooks header clicks. Call it before the control loads so
        /// that OnLoaded can apply the saved layout.
        /// </summary>
        public void init(MoView viewType, IMoTabBusinessLogic businessLogic, UVListViewModel viewModel, bool registerMoView)
        {
            this.viewType = viewType;
            this.businessLogic = businessLogic;
            this.viewModel = viewModel;

            this.DataContext = viewModel;
            businessLogic.setViewGui(viewType, this, ViewDisplayType.Complex);

            // Passing false skips MoViewBehaviour registration; the three-argument overload passes
            // true.
            if (registerMoView) MoViewBehaviour.registerView(this, viewType, businessLogic, this, true, EActionFrom.EFromUser);

            // The playlist name includes viewType, so each view gets a distinct playlist identity.
            playListImpl = new PlayListForListBoxImpl("MO COMPLEX LIST " + viewType.ToString(), "MultiSelectionItemDisplayData_Summary_MOP", this, businessLogic);
            playListImpl.HasAutoPlayNextFeature = true;
            playListImpl.CanShuffle = true;
            playListImpl.dontHandleKeyboardFocus = true;
            playListImpl.dontUseMultiSelectionItemDisplayData = true;            
            businessLogic.setGlobalPlayerPlayList(viewType, ViewDisplayType.Complex, playListImpl);

            // Column headers are ButtonBase controls, so their clicks bubble up to this handler,
            // which filters out everything except normal headers with a Tag.
            this.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridViewColumnHeader_Click));

            // Relies on the constructor having set a CommandMenuMop as the overlay menu.
            var commandMenu = OverlayHelper.GetOverlayCommandMenu(this) as CommandMenuMop;
            commandMenu.BusinessLogic = businessLogic;
            commandMenu.ViewType = viewType;
            commandMenu.PlayList = playListImpl;
        }

        public virtual void init(MoView viewType, IMoTabBusinessLogic businessLogic, UVListViewModel viewModel)
        {
            this.init(viewType, businessLogic, viewModel, true);
        }

        /// <summary>
        /// Clears the view GUI and playlist registrations made in init by setting them to null.
        /// </summary>
        public void uninit()
        {
            businessLogic.setViewGui(viewType, null, MOP.ViewDisplayType.Complex);            
            businessLogic.setGlobalPlayerPlayList(viewType, MOP.ViewDisplayType.Complex, null);            
        }
        #endregion


        #region Overrides
        /// <summary>
        /// Enables drag reordering; each move changes the column collection and so triggers
        /// saveColumnsPosInfo.
        /// </summary>
        protected override bool allowColumnReorder()
        {
            return true;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MoListViewItem();
        }

        /// <summary>
        /// The base call runs first so the selection is current; then the playlist syncs its
        /// selection and current object, and only then is the business logic notified. Before init,
        /// only the base handling runs.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            if (businessLogic != null)
            {
                playListImpl.onSelectionChanged(/*updateMoItemSelectedState=*/true);
                playListImpl.SetCurrentMOPObject();
                this.businessLogic.onViewSelectedItemChanged(this.viewType);                
            }
        }

        #region FocusManipulation
        /// <summary>
        /// Re-applies the playlist's selection and current object before telling the business logic
        /// that this view has focus.
        /// </summary>
        public void onGotFocus()
        {
            playListImpl.applyCurrentSelection();
            playListImpl.SetCurrentMOPObject();
            this.businessLogic.onViewGotFocus(this.viewType);            
        }

        /// <summary>
        /// Replaces the base keyboard-focus handling with onGotFocus.
        /// </summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            onGotFocus();
        }
        #endregion                              

        /// <summary>
        /// Return toggles play/stop for the selection and is not passed to the base class; other
        /// keys are.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {            
            if (e.Key == System.Windows.Input.Key.Return)
            {
                playListImpl.togglePlayStopCurrentSelection();
            }
            else
                base.OnKeyDown(e);
        }
        
        /// <summary>
        /// A double-click anywhere in the list toggles play/stop; the base handler is not called.
        /// </summary>
        protected override void OnMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            playListImpl.togglePlayStopCurrentSelection();
        }
        #endregion        
        
        #region ColumnSortInternalMethods
        /// <summary>
        /// Chooses the sort direction for a header click, then updates header styles, applies the
        /// sort and stores it in the config, in that order.
        /// </summary>
        private void GridViewColumnHeader_Click(object sender, RoutedEventArgs e)
        {           
            var source = sender as MoListViewCtrl;            
            if (source == null)
            {
                return;
            }

            GridViewColumnHeader hdrClicked = e.OriginalSource as GridViewColumnHeader;
            if (hdrClicked == null)
            {
                return;
            }

            //Header without Content are ignored
            if (hdrClicked.Tag == null)
            {
                return;
            }

            // Excludes the padding header beyond the last column and the floating header shown
            // while dragging.
            if (hdrClicked.Role != GridViewColumnHeaderRole.Normal)
                return;
                        
            MoColumn columnType = (MoColumn)hdrClicked.Tag;
            ListSortDirection direction;
            // Clicking a new header starts with the column's first direction from MoColumnSort;
            // clicking the same header again flips it, so Ascending becomes Descending and then
            // Ascending again.
            if (hdrClicked != crtSortColumnHeader)
            {
                direction = MoColumnSort.getFirstSortDirection(columnType);
            }
            else if (crtSortDirection == ListSortDirection.Ascending)
            {
                direction = ListSortDirection.Descending;
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }
                       
            updateSortInfo(hdrClicked, direction);                                    
            sort(columnType, direction);
            saveSortInfo();
        }

        /// <summary>
        /// Builds the comparer immediately, then sets it as CustomSort on the default view of
        /// viewModel.Items at Background priority, so the re-sort runs after pending
        /// higher-priority dispatcher work. The cast assumes that default view is a
        /// ListCollectionView.
        /// </summary>
        protected void sort(MoColumn columnType, ListSortDirection direction)
        {            
            IComparer comparer = new MoColumnComparer(businessLogic, columnType, direction);
            if (comparer == null)
            {
                return;
            }

            UIDispatcher.BeginInvoke(DispatcherPriority.Background,
                (Action)(() =>
                {                    
                    ListCollectionView dataView = (ListCollectionView)CollectionViewSource.GetDefaultView(viewModel.Items);
                    dataView.CustomSort = comparer;
                }));
            
        }

        /// <summary>
        /// Called when items change. It first resolves any column type read from config, then
        /// re-applies the current header's sort; with no current header, nothing is sorted.
        /// </summary>
        protected void reSort()
        {                                    
            checkSortInfoChanged();

            if (crtSortColumnHeader != null)
            {
                sort((MoColumn)crtSortColumnHeader.Tag, crtSortDirection);                
            }
        }
        #endregion

        #region ColumSortInfoHelpers
        /// <summary>
        /// Moves the arrow style from the previously sorted header to the new one and records both
        /// values. Passing null resets the previous header's style and leaves no current sort
        /// header.
        /// </summary>
        protected void updateSortInfo(GridViewColumnHeader srtColumnHeader, ListSortDirection sortDirection)
        {                        
            // Remove arrow from previously sorted header 
            if (crtSortColumnHeader != null && crtSortColumnHeader != srtColumnHeader)
            {
                crtSortColumnHeader.Style = GridViewColumnHeaderNormalStyle;
            }

            if (srtColumnHeader != null)
            {
                if (sortDirection == ListSortDirection.Ascending)
                {
                    srtColumnHeader.Style = GridViewColumnHeaderSortUpStyle;
                }
                else
                {
                    srtColumnHeader.Style = GridViewColumnHeaderSortDownStyle;
                }
            }            

            crtSortColumnHeader = srtColumnHeader;
            crtSortDirection = sortDirection;
        }

        /// <summary>
        /// If the pending column is not in the grid (for example, it is hidden), the type stays
        /// pending and the next call retries. This only updates styles and state; reSort performs
        /// the actual sort.
        /// </summary>
        protected void checkSortInfoChanged()
        {
            if (newSortColumnType != 0)
            {
                GridViewColumn col = getColumn(newSortColumnType);
                if (col == null)
                    return;
                newSortColumnType = 0;
                GridViewColumnHeader hdr = col.Header as GridViewColumnHeader;
                updateSortInfo(hdr, crtSortDirection);                                                
            }
        }

        /// <summary>
        /// Reads the stored sort for cfgId. For example, ("Artist", false) queues Artist and sets
        /// Descending, and Artist's header gets the down arrow if that column is present. An empty
        /// or unknown name queues nothing, but the direction is still replaced. Rows are sorted
        /// only on the next reSort.
        /// </summary>
        protected void refreshSortInfo(string cfgId)
        {
            IMoConfig moCfg = businessLogic.getMoConfig();
            string cfgName;
            bool sortAscending;
            moCfg.getColumnTableCtrlSortInfo(cfgId, out cfgName, out sortAscending);
            if (!String.IsNullOrEmpty(cfgName))
                newSortColumnType = getColumnTypeFromCfgName(cfgName);
            crtSortDirection = sortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            checkSortInfoChanged();
        }

        /// <summary>
        /// Writes nothing until some header has been sorted.
        /// </summary>
        private void saveSortInfo()
        {
            if (crtSortColumnHeader == null) 
                return;

            IMoConfig moCfg = businessLogic.getMoConfig();                        
            string cfgName = getColumnCfgName((MoColumn)crtSortColumnHeader.Tag);
            bool sortAscending = crtSortDirection == ListSortDirection.Ascending;
            moCfg.setColumnTableCtrlSortInfo(cfgId, cfgName, sortAscending);                        
        }
        #endregion

        #region IMoViewGui
        /// <summary>
        /// Asks the items collection to update itself.
        /// </summary>
        void IMoViewGui.redraw()
        {            
            viewModel.Items.update();
        }

        protected void setFocusToMe()
        {
            this.Focus();
        }

        /// <summary>
        /// Queues the focus call at Background priority on the calling thread's dispatcher, so
        /// focus is taken after pending layout work.
        /// </summary>
        void IMoViewGui.setFocus()
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(setFocusToMe));
        }

        /// <summary>
        /// Item changes re-apply the current sort.
        /// </summary>
        void IMoViewGui.itemsChanged()
        {            
            reSort();
        }

        void IMoViewGui.scrollToTop()
        {
            ListBoxExtension.SetFirstVisibleIndex(this, 0);
        }
        #endregion
        
        #region IMoViewCtrl

        public UVItemListViewModel getItems()
        {
            return viewModel.Items;
        }

        /// <summary>
        /// Returns the first entry of the view model's selection, or null when nothing is selected.
        /// </summary>
        public MOP.UVItemViewModel getSelectedItem()
        {
            return viewModel.SelectedItems.Count > 0 ? (MOP.UVItemViewModel)viewModel.SelectedItems[0] : null;
        }

        /// <summary>
        /// Replaces the selection with this single item, then scrolls so the item is the first one
        /// visible.
        /// </summary>
        public void setSelectedItem(MOP.UVItemViewModel item)
        {
            viewModel.SelectedItems.Clear();
            viewModel.SelectedItems.Add(item);
            ListBoxExtension.SetFirstVisibleIndex(this, getItems().IndexOf(item));
        }

        /// <summary>
        /// Walks up from the event's origin to the containing ListViewItem and returns its data
        /// item; returns null for events outside an item, such as on a header.
        /// </summary>
        public MOP.UVItemViewModel getUVItemViewModel(RoutedEventArgs e)
        {

            ListViewItem listViewItem = GUIUtils.FindVisualAncestorByType<ListViewItem>(e.OriginalSource as DependencyObject);
            if (listViewItem != null)
            {
                MOP.UVItemViewModel result = (MOP.UVItemViewModel)listViewItem.DataContext;
                return result;
            }
            else
                return null;
        }

        public FrameworkElement getAdornedElement(RoutedEventArgs e)
        {
            return this;
        }
        #endregion

        #region ColumnPosInfoGeneralHelpers
        /// <summary>
        /// Returns null when View is not a GridView; the layout methods that call this iterate the
        /// result directly, so they need a GridView.
        /// </summary>
        protected GridViewColumnCollection getColumns()
        {
            GridView gridView = this.View as GridView;
            if (gridView == null)
            {
                return null;
            }
            GridViewColumnCollection columns = gridView.Columns;
            if (columns == null)
            {
                return null;
            }
            return columns;
        }

        /// <summary>
        /// Searches only the columns currently in the grid, so a removed (hidden) column returns
        /// null; other methods use this to test whether a column is shown.
        /// </summary>
        protected GridViewColumn getColumn(MoColumn columnType)
        {
            GridViewColumnCollection columns = getColumns();
            foreach (GridViewColumn column in columns)
            {
                GridViewColumnHeader header = column.Header as GridViewColumnHeader;
                if ((MoColumn)header.Tag == columnType)
                    return column;
            }
            return null;
        }

        /// <summary>
        /// Unknown names return 0, which the code treats as "no column" throughout.
        /// </summary>
        protected MoColumn getColumnTypeFromCfgName(string cfgName)
        {
            foreach (var cfg in columnsCfgInfo)
                if (cfg.cfgName == cfgName)
                    return cfg.type;
            return 0;
        }

        /// <summary>
        /// Returns null for types not in columnsCfgInfo.
        /// </summary>
        protected string getColumnCfgName(MoColumn columnType)
        {
            foreach (var cfg in columnsCfgInfo)
                if (cfg.type == columnType)
                    return cfg.cfgName;
            return null;
        }

        /// <summary>
        /// Returns null for types that had no column when initColumnsPos last ran.
        /// </summary>
        protected ColumnPosInfo getColumnPosInfo(MoColumn columnType)
        {
            foreach (ColumnPosInfo info in columnsPosInfo)
                if (info.type == columnType)
                    return info;
            return null;
        }

        /// <summary>
        /// NaN for an unknown column; a GridViewColumn width of NaN means auto-size.
        /// </summary>
        protected double getColumnWidth(MoColumn columnType)
        {
            ColumnPosInfo info = getColumnPosInfo(columnType);
            if (info == null)
            {
                return double.NaN;
            }
            return info.width;
        }

        /// <summary>
        /// Re-inserts the stored column instance at its saved index, clamped to the column count.
        /// For example, idx 7 with 5 columns appends it at position 5. The width is set after the
        /// insert.
        /// </summary>
        protected void addColumn(GridViewColumnCollection columns, ColumnPosInfo columnPosInfo)
        {
            GridViewColumn column = columnPosInfo.column;
            int idx = Math.Min(columnPosInfo.idx, columns.Count);
            columns.Insert(idx, column);
            column.Width = columnPosInfo.width;
            columnPosInfo.actualVisible = true;
        }

        /// <summary>
        /// The width and instance are stored before Remove, because Remove raises CollectionChanged
        /// and a save, and re-adding restores from these values. A null column, meaning it is
        /// already hidden, changes nothing.
        /// </summary>
        protected void removeColumn(GridViewColumn column, GridViewColumnCollection columns, ColumnPosInfo columnPosInfo)
        {
            if (column == null)
                return;
            columnPosInfo.width = column.Width;
            columnPosInfo.column = column;
            columnPosInfo.actualVisible = false;
            columns.Remove(column);
        }

        /// <summary>
        /// Adds a column only if it is absent, so showing twice does not duplicate it; hiding an
        /// absent column does nothing.
        /// </summary>
        protected void showColumn(GridViewColumnCollection columns, ColumnPosInfo columnPosInfo, bool show)
        {
            GridViewColumn column = getColumn(columnPosInfo.type);
            if (show)
            {
                if (column == null)
                    addColumn(columns, columnPosInfo);
            }
            else
            {
                removeColumn(column, columns, columnPosInfo); 
            }
        }

        /// <summary>
        /// Looks up the grid's columns and the stored entry for the type before showing or hiding
        /// it.
        /// </summary>
        public void showColumn(MoColumn columnType, bool show)
        {
            GridViewColumnCollection columns = getColumns();
            ColumnPosInfo info = getColumnPosInfo(columnType);
            showColumn(columns, info, show);
        }

        /// <summary>
        /// Flips the user's choice and shows or hides the column accordingly without consulting
        /// canShowColumn; the context menu lists only columns that canShowColumn allows.
        /// </summary>
        protected void toggleColumnVisibility(MoColumn columnType)
        {
            GridViewColumnCollection columns = getColumns();
            ColumnPosInfo info = getColumnPosInfo(columnType);
            info.userVisible = !info.userVisible;
            showColumn(columns, info, info.userVisible);
        }
        
        /// <summary>
        /// Rebuilds columnsPosInfo from the columns currently in the grid. Existing entries are
        /// reused, so their stored column instance and width survive, and new entries take the
        /// column's current index.
        /// </summary>
        protected void initColumnsPos()
        {
            ArrayList newColumnsPosInfo = new ArrayList();

            GridViewColumnCollection columns = getColumns();
            foreach (GridViewColumn column in columns)
            {
                GridViewColumnHeader header = column.Header as GridViewColumnHeader;                
                MoColumn columnType = (MoColumn)header.Tag;
                ColumnPosInfo info = getColumnPosInfo(columnType);
                if (info == null)
                    info = new ColumnPosInfo(
                        columnType,
                        header.Content as string,
                        false/*userVisible*/,
                        0.0/*width*/,
                        columns.IndexOf(column)
                    );
                // A width of 0 counts as hidden by the user even though the column stays in the
                // grid; an entry's stored width is updated only when the column is visible.
                info.actualVisible = column.Width != 0.0;
                info.userVisible = info.actualVisible;
                if (info.actualVisible)
                    info.width = column.Width;
                newColumnsPosInfo.Add(info);
            }

            //Old elements that are not visible are discarded
            columnsPosInfo = newColumnsPosInfo;
        }

        /// <summary>
        /// Parses entries of the form name:visible:width:idx separated by commas; for example,
        /// "Artist:True:150:2" becomes Artist, visible, width 150, index 2. Entries are skipped if
        /// they are malformed, use an unknown name, have no live entry, have a width outside
        /// 0..1000, or have an index outside 0..100. The result is null only when there is no
        /// business logic.
        /// </summary>
        protected ArrayList readSavedColumnsPosInfo(string cfgId)
        {
            if (businessLogic == null)
                return null;

            ArrayList savedColumnsPosInfo = new ArrayList();

            IMoConfig moCfg = businessLogic.getMoConfig();
            string savedInfo = moCfg.getColumnTableCtrlColumnsConfig(cfgId);            
            string[] columnsInfo = savedInfo.Split(',');
            foreach (string columnInfo in columnsInfo)
            {
                var columnInfoParams = columnInfo.Split(':');
                if (columnInfoParams.Length != 4)
                    continue;
                MoColumn type = getColumnTypeFromCfgName(columnInfoParams[0]);
                if (type == 0)
                    continue;

                ColumnPosInfo info = getColumnPosInfo(type);
                if (info == null)
                    continue;                

                bool userVisible = GenUtils.ObjectToBool(columnInfoParams[1]);
                double width = GenUtils.ObjectToDouble(columnInfoParams[2]);
                if (width < 0 || width > 1000.0)
                    continue;
                int idx = GenUtils.ObjectToInt(columnInfoParams[3]);
                if (idx < 0 || idx > 100)
                    continue;

                ColumnPosInfo info2 = new ColumnPosInfo(
                    type,
                    info.name,
                    userVisible,
                    width,
                    idx);
                info2.actualVisible = userVisible && canShowColumn(type);
                savedColumnsPosInfo.Add(info2);
            }

            return savedColumnsPosInfo;
        }

        /// <summary>
        /// Works in three passes: copy saved values into the live entries, remove every column the
        /// user hid, then show the visible ones and move each to its saved index. Saving is off
        /// meanwhile; one save at the end writes the resulting layout. Columns not named in the
        /// config keep their current state.
        /// </summary>
        protected void applySavedColumnsPosInfo()
        {
            ArrayList savedColumnsPosInfo = readSavedColumnsPosInfo(cfgId);
            if (savedColumnsPosInfo == null)
                return;

            enableSaveColumnsPosInfo(false);

            GridViewColumnCollection columns = getColumns();

            //Data is copied to the live elements to keep the columnPosInfo elements updated
            for (int iX = 0; iX < savedColumnsPosInfo.Count; iX++)
            {
                ColumnPosInfo info = savedColumnsPosInfo[iX] as ColumnPosInfo;
                // Not null, because readSavedColumnsPosInfo keeps only types that have a live
                // entry.
                ColumnPosInfo info2 = getColumnPosInfo(info.type);
                info2.userVisible = info.userVisible;
                info2.width = info.width;
                info2.idx = info.idx;                
            }

            //Hide all first to avoid border moving
            for (int iX = 0; iX < savedColumnsPosInfo.Count; iX++)
            {
                ColumnPosInfo info = savedColumnsPosInfo[iX] as ColumnPosInfo;
                ColumnPosInfo info2 = getColumnPosInfo(info.type);
                GridViewColumn column = getColumn(info.type);
                if (!info2.userVisible)
                    removeColumn(column, columns, info2);
            }

            //Then show what needed
            for (int iX = 0; iX < savedColumnsPosInfo.Count; iX++)
            {
                ColumnPosInfo info = savedColumnsPosInfo[iX] as ColumnPosInfo;
                ColumnPosInfo info2 = getColumnPosInfo(info.type);
                if (info2.userVisible)
                {
                    // Adds the column at its saved index if it is absent; a column already in the
                    // grid is left in place and then moved below.
                    showColumn(info2.type, true);
                    //Should be at this moment an empty space at the end of the columns...
                    GridViewColumn column = getColumn(info.type);
                    column.Width = info2.width;
                    int oldIdx = columns.IndexOf(column);
                    //... where we can move the column
                    int newIdx = Math.Min(info2.idx, columns.Count - 1);
                    if (newIdx != oldIdx)
                    {
                        columns.Move(oldIdx, newIdx);
                    }
                }
            }

            enableSaveColumnsPosInfo(true);

            // Runs once, after saving has been re-enabled, to store the positions as actually
            // applied.
            saveColumnsPosInfo();
        }

        /// <summary>
        /// Re-applies the saved layout, then removes any column that canShowColumn currently
        /// rejects.
        /// </summary>
        protected void refreshColumnsPosInfo()
        {
            applySavedColumnsPosInfo();
            updateColumnsVisibility();
        }

        protected void refreshColumnsPosInfo(string cfgId)
        {
            this.cfgId = cfgId; //Forced by calls to setColumnTableCtrlCfgConfigName
            refreshColumnsPosInfo();
        }

        /// <summary>
        /// Keeps userVisible and derives actualVisible from it. For example, userVisible true with
        /// canShowColumn false removes the column but leaves userVisible true, and a later call
        /// with canShowColumn true re-adds it at its stored index.
        /// </summary>
        protected void updateColumnVisibility(MoColumn columnType)
        {          
            ColumnPosInfo info = getColumnPosInfo(columnType);
            if (info == null )
                return;
            info.actualVisible = info.userVisible && canShowColumn(columnType);
            showColumn(columnType, info.actualVisible);
        }

        /// <summary>
        /// Only types listed in columnsCfgInfo are updated.
        /// </summary>
        protected void updateColumnsVisibility()
        {
            foreach (var cfg in columnsCfgInfo)
            {
                updateColumnVisibility(cfg.type);
            }
        }

        /// <summary>
        /// Copies the live width and position of each column in the grid into its entry; entries
        /// for hidden columns keep their last values.
        /// </summary>
        protected void updateColumnPosInfo()
        {
            GridViewColumnCollection columns = getColumns();
            
            foreach (GridViewColumn column in columns)
            {
                GridViewColumnHeader header = column.Header as GridViewColumnHeader;
                MoColumn columnType = (MoColumn)header.Tag;
                ColumnPosInfo info = getColumnPosInfo(columnType);
                info.width = column.Width;
                info.idx = columns.IndexOf(column);
            }
        }

        protected void enableSaveColumnsPosInfo(bool enable)
        {
            canSaveColumnsPosInfo = enable;
        }

        /// <summary>
        /// Serializes entries in columnsPosInfo order, not grid order; the idx field carries the
        /// position. For example, "TrackName:True:250:0,Artist:False:120:1". Hidden columns are
        /// written with their last known width and index.
        /// </summary>
        protected void saveColumnsPosInfo()
        {
            if (!canSaveColumnsPosInfo)
                return;
            
            updateColumnPosInfo();

            string savedInfo = String.Empty;

            foreach (ColumnPosInfo info in columnsPosInfo)
            {
                // Written with the invariant culture; readSavedColumnsPosInfo splits on ',' and ':',
                // so a width must never be written with a decimal comma.
                string infoStr = String.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}", getColumnCfgName(info.type), info.userVisible, info.width, info.idx);
                if (savedInfo.Length != 0)
                    savedInfo += ",";
                savedInfo += infoStr;
            }

            IMoConfig moCfg = businessLogic.getMoConfig();
            moCfg.setColumnTableCtrlColumnsConfig(cfgId, savedInfo);
        }
        #endregion        
        #region GridViewColumnHeader_ContextMenu

        /// <summary>
        /// Each handler is removed before it is added, so repeated Loaded events do not subscribe
        /// twice; only columns in the grid at this moment get width handlers.
        /// </summary>
        protected void initColumnsEvents()
        {
            GridViewColumnCollection columns = getColumns();

            columns.CollectionChanged -= new NotifyCollectionChangedEventHandler(columns_CollectionChanged);
            columns.CollectionChanged += new NotifyCollectionChangedEventHandler(columns_CollectionChanged);
            foreach (GridViewColumn column in columns)
            {
                ((INotifyPropertyChanged)column).PropertyChanged -= new PropertyChangedEventHandler(column_PropertyChanged);
                ((INotifyPropertyChanged)column).PropertyChanged += new PropertyChangedEventHandler(column_PropertyChanged);
            }

            // The handler is registered on the whole control and itself ignores openings that did
            // not start inside a column header.
            this.RemoveHandler(MoListViewCtrl.ContextMenuOpeningEvent, new RoutedEventHandler(GridViewColumnHeader_ContextMenuOpening));
            this.AddHandler(MoListViewCtrl.ContextMenuOpeningEvent, new RoutedEventHandler(GridViewColumnHeader_ContextMenuOpening));
        }

        /// <summary>
        /// Saves the layout when a column's width changes, for example during a user drag; other
        /// property changes are ignored.
        /// </summary>
        protected void column_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Width")
            {
                saveColumnsPosInfo();                
            }
        }

        /// <summary>
        /// Adds, removes and moves of columns each trigger a save.
        /// </summary>
        protected void columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            saveColumnsPosInfo();
        }

        /// <summary>
        /// Lets subclasses hide columns by condition; the default allows every column. It is
        /// consulted when reading saved layout, when updating visibility and when building the
        /// header menu.
        /// </summary>
        protected virtual bool canShowColumn(MoColumn columnType)
        {
            return true;
        }

        /// <summary>
        /// Builds a new menu on each opening, listing showable columns in columnsPosInfo order and
        /// checked when present in the grid. The Title item is disabled, so the title column cannot
        /// be toggled from here. The menu is placed at the mouse and opened directly.
        /// </summary>
        protected void GridViewColumnHeader_ContextMenuOpening(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader hdrClicked = GUIUtils.FindVisualAncestorByType<GridViewColumnHeader>(e.OriginalSource as DependencyObject);
            if (hdrClicked == null)
                return;

            ContextMenu menu = new ContextMenu();
            menu.Placement = PlacementMode.Mouse;
            menu.PlacementTarget = hdrClicked;
            foreach (ColumnPosInfo info in columnsPosInfo)
            {
                if (!canShowColumn(info.type))
                    continue;
                GridViewColumn column = getColumn(info.type);
                MenuItem item = new MoCheckMenuItem();
                item.Header = info.name;
                item.IsCheckable = true;
                item.IsChecked = (column != null);
                if (info.type == MoColumn.Title)
                    item.IsEnabled = false;
                item.Tag = info.type;
                item.Click += new RoutedEventHandler(menuItem_Click);
                menu.Items.Add(item);
            }

            menu.IsOpen = true;
        }

        /// <summary>
        /// The item's Tag carries the column type set when the menu was built.
        /// </summary>
        protected void menuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            MoColumn columnType = (MoColumn)item.Tag;
            toggleColumnVisibility(columnType);
        }
        #endregion
        /// <summary>
        /// Sums the stored widths of entries marked actualVisible. For example, visible widths 200
        /// and 150 plus a hidden 100 give 350. Stored widths follow the live ones only as of the
        /// last updateColumnPosInfo.
        /// </summary>
        public double getColumnsTotalWidth()
        {
            double width = 0.0;
            foreach (ColumnPosInfo info in columnsPosInfo)
            {
                if (info.actualVisible)
                    width += info.width;
            }

            return width;
        }

        /// <summary>
        /// Uses the first column's header height; returns 0 when there are no columns.
        /// </summary>
        public double getHeaderHeight()
        {
            GridViewColumnCollection columns = getColumns();
            if (columns.Count == 0)
                return 0.0;            
            GridViewColumn column = columns[0];            
            GridViewColumnHeader header = column.Header as GridViewColumnHeader;
            return header.ActualHeight;
        }
    }
}
