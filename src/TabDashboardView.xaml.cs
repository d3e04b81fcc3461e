/*
 * Hosts the dashboard tab. It wires the XAML list box, its playlist and its command menus to a
 * DashboardBusinessLogic that is supplied after construction and then handles most of the
 * behaviour. The constructor builds the controls and the broadcast tab, then SetBusinessLogic
 * attaches the logic, data model and playlist; most event handlers use businessLogic without a
 * null check, so SetBusinessLogic must run before they fire. Tab activation, server requests, tile
 * layout, navigation to other tabs and dragging selected tracks out as file paths are routed
 * through the base tab view and the business logic.
 */
using TormeraComponents;
using Dashboard;
using Dialog_API;
using GlobalPlayer;
using ManagedInterfaces;
using BelsaTra.BaseServices.DebugUtils;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelsaTra.RSControls;
using SolneTor;
using System.Collections.Generic;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class TabDashboardView : BroadcastTabNormalView, IDragDropPlaylist
    {
        private ManagedInterfaces.ITormeraKernel tormeraKernel = null;
        private DashboardBusinessLogic businessLogic = null;
        private PlayListForListBoxImpl playList = null;

        public TabDashboardView(ManagedInterfaces.ITormeraKernel tormeraKernel)
        {
            // The kernel reference is stored before any UI work so that the link buttons can query
            // it later.
            this.tormeraKernel = tormeraKernel;

            using (new ScopedTraceNET("TabDashboardView ctor"))
            {
                using (new ScopedTraceNETSafe("TabDashboardView.InitializeComponent", this))
                {
                    using (new ScopedTraceNETSafe("InitializeComponent", this))
                    {
                        InitializeComponent();
                    }
                }

                // Initialize broadcast tab -> create TabDashboardDataModel before IsViewInitialized!
                initBroadcastTab(searchControl, listBoxResults, 0);
            }

            //drag and drop overrides
            listBoxResults.SetIDragDropPlaylist(this);
            // Double-clicks anywhere on the view reach this handler, which only acts on one
            // modifier combination.
            this.MouseDoubleClick += TabDashboardView_MouseDoubleClick;
        }

        private void TabDashboardView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With Ctrl, Shift and Alt all held, a double-click toggles whether all preferred
            // items are shown; any other combination is ignored.
            if (sender == this)
            {
                bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
                bool alt = (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt;
                if (ctrl && shift && alt)
                    businessLogic.toggleShowAllPreferredItems();
            }
        }

        /// <summary>
        /// Wires the logic in both directions: the view gets its data model, and the logic gets the
        /// view state and the playlist. Every handler below that touches businessLogic depends on
        /// this call.
        /// </summary>
        internal void SetBusinessLogic(DashboardBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;

            //must init data context here because of layouting (tabButton area jumps), otherwise getCurrentTilesItemsPanel() returns too big size.
            this.DataContext = businessLogic.DataModel;
            this.broadcastDataModel = businessLogic.DataModel;
            // Copies the current flag, because the IsViewInitialized setter only forwards changes
            // made after businessLogic is assigned.
            businessLogic.IsViewInitialized = this.IsViewInitialized;
            // The playlist wraps listBoxResults, so playback and selection act directly on the
            // dashboard results.
            playList = new PlayListForListBoxImpl("DASHBOARD", "MultiSelectionItemDisplayData_Summary_Dashboard", this.listBoxResults, null);
            playList.IsTormeraServerList = true;
            businessLogic.setPlaylist(playList);
            // The logic is given the playlist and the playlist is given the logic as its
            // living-item setter, so each side can update the other.
            playList.setLivingItemSetter(businessLogic);

            // All three command menus share the same playlist and logic instance, so commands from
            // any menu act on the same items.
            commandMenuPodcasts.PlayList = playList;
            commandMenuRadio.PlayList = playList;
            commandMenuTV.PlayList = playList;

            commandMenuPodcasts.DashboardBusinessLogic = businessLogic;
            commandMenuRadio.DashboardBusinessLogic = businessLogic;
            commandMenuTV.DashboardBusinessLogic = businessLogic;
        }

        /// <summary>
        /// Guards requests and refreshes: false while no logic is attached or while the data model
        /// reports no dashboard.
        /// </summary>
        private bool hasDashboard()
        {
            return businessLogic != null && businessLogic.DataModel.HasDashboard;
            
        }

        internal void onSetProposalsWebCtrlDataModel()
        {
            this.proposalsWebCtrl.setDataModel(businessLogic.DataModel.ProposalsWebCtrlDataModel);
        }

        protected override bool IsViewInitialized
        {
            get { return base.IsViewInitialized; }
            // Forwards every later change to the logic once it exists; earlier values are copied
            // over in SetBusinessLogic.
            set
            {
                base.IsViewInitialized = value;
                if (businessLogic != null)
                    businessLogic.IsViewInitialized = base.IsViewInitialized;
            }
        }

        #region TabList

        /// <summary>
        /// Starts the opened-sources listener when the tab becomes active and stops it when the tab
        /// is deactivated. The first refresh runs only on activation and only if a dashboard
        /// exists.
        /// </summary>
        public override void onTabActivated(bool active)
        {
            base.onTabActivated(active);
            if (businessLogic != null)
            {
                businessLogic.StartStopOpenedSourcesListener(active);
            }
            if (active && hasDashboard())
                businessLogic.firstRefresh();
        }

        /// <summary>
        /// Reaction on command execution for currently active tab
        /// </summary>
        protected override void doServerRequest(ServerRequestType requestType, object parameter = null)
        {
            // Every request is dropped while there is no dashboard. Request types other than
            // Refresh, Home and Search are ignored.
            if (!hasDashboard())
                return;

            switch (requestType)
            {
                case ServerRequestType.Refresh:
                    businessLogic.refresh(true);
                    break;
                case ServerRequestType.Home:
                    businessLogic.navigateHome();
                    break;
                case ServerRequestType.Search:
                    businessLogic.search();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// gets the real width of our listbox on our tab
        /// </summary>
        /// <returns></returns>
        protected override double getListBoxParentActualWidth()
        {
            return this.listBoxResults.ActualWidth;
        }

        /// <summary>
        /// Returns true only when the count changed, so callers refresh only on a real change.
        /// Example with a scroll bar width of 17: (1000 - 17) / 200 = 4.915, truncated to 4. A zero
        /// or negative tile width, or a result of 0 or less, leaves tileCount untouched and returns
        /// false.
        /// </summary>
        protected bool computeTilesCount(ref int tileCount, double parentWidth, double tileWidth)
        {
            if (tileWidth <= 0)
                return false;

            int newTileCount = (int)((parentWidth - SystemParameters.VerticalScrollBarWidth) / tileWidth);
            if (newTileCount <= 0)
                return false;
            if (newTileCount == tileCount)
                return false;

            //refresh count
            tileCount = newTileCount;
            return true;
        }

        /// <summary>
        /// Recalculate the count of tiles in one row according to the top most items panel and list box width
        /// </summary>
        /// <returns></returns>
        protected override bool recalculateCurrentRowTilesCount()
        {
            bool refreshItemsNeeded = false;
            // Without a wrap panel or a data model, no count is changed and false is returned.
            GlobalVirtualizingWrapPanel currentItemsPanel = getCurrentTilesItemsPanel() as GlobalVirtualizingWrapPanel;
            if (currentItemsPanel == null || businessLogic.DataModel == null)
                return refreshItemsNeeded;

            double parentWidth = getListBoxParentActualWidth();
            DashboardTilesInfo TilesInfo = businessLogic.DataModel.TilesInfo;

            // Each of the three tile sizes is checked on its own against the same list width. The
            // result is true if any one of them changed.
            int newTileCount = TilesInfo.BroadcastItemsTilesCount;
            bool refreshNeed = computeTilesCount(ref newTileCount, parentWidth, currentItemsPanel.TileWidth);
            if (refreshNeed)
            {
                refreshItemsNeeded = true;
                // Broadcast items, artists and compilations use the standard tile width, so they
                // share one count.
                TilesInfo.BroadcastItemsTilesCount = newTileCount;
                TilesInfo.ArtistsTilesCount = newTileCount;
                TilesInfo.CompilationsTilesCount = newTileCount;
            }

            // Artist tracks and tracks for any artist use the long slim tile width and share its
            // count.
            newTileCount = TilesInfo.ArtistTracksTilesCount;
            refreshNeed = computeTilesCount(ref newTileCount, parentWidth, currentItemsPanel.LongSlimTileWidth);
            if (refreshNeed)
            {
                refreshItemsNeeded = true;
                TilesInfo.ArtistTracksTilesCount = newTileCount;
                TilesInfo.TracksForAnyArtistTilesCount = newTileCount;
            }

            // Capture buttons use the small capture tile width.
            newTileCount = TilesInfo.CaptureButtonTilesCount;
            refreshNeed = computeTilesCount(ref newTileCount, parentWidth, currentItemsPanel.CaptureSmallTileWidth);
            if (refreshNeed)
            {
                refreshItemsNeeded = true;
                TilesInfo.CaptureButtonTilesCount = newTileCount;
            }

            return refreshItemsNeeded;
        }

        private void OnNavigateToTabItemCommand(object sender, ExecutedRoutedEventArgs args)
        {
            TormeraTabViews tab;
            object item;
            BroadcastCommands.getNavigateToTabItemCommandParams(args, out tab, out item);
            navigateToTabItem(tab, item);
        }

        /// <summary>
        /// The radio case and the video case can end the navigation early. All other paths convert
        /// the item with getGlobalItemNavigationObject before handing it to the main window.
        /// </summary>
        private void navigateToTabItem(TormeraTabViews tab, object item)
        {
            switch (tab)
            {
                case TormeraTabViews.RadioStationsTab:
                    // radio track from search at dashboard
                    if (item is AutoRipContext.RTListServerItem)
                    {
                        navigateAndPlayStation((item as AutoRipContext.RTListServerItem));
                        return;
                    }
                    MainWnd.NavigateToItemFromOtherTab.Invoke(tab, item);
                    return;
                case TormeraTabViews.VideoEntertainmentTab:
                    // in dashboard always only captured items possible, so disable casting to capture tab ..
                    if (!businessLogic.getCaptureInterface().VideoDataModel.CanStartRecording())
                        return;
                    break;
                default:
                    break;
            }

            // zero pre-selected search means: we do not want a preselected search at target page
            // tab has not to be a tab with caption search control and results area only !!
            item = GlobalItemsUtils.getGlobalItemNavigationObject(tab, item);
            MainWnd.NavigateToItemFromOtherTab.Invoke(tab, item);
        }

        /// <summary>
        /// Does nothing when no radio business logic is available. The main window only navigates
        /// if playback returned radio display data, and it is given that data's stream item.
        /// </summary>
        private void navigateAndPlayStation(AutoRipContext.RTListServerItem serverItem)
        {
            if (businessLogic.getRadioBusinessLogic() != null)
            {
                LivingItemDisplayData LivingItemDisplayData =
                    businessLogic.getRadioBusinessLogic().navigateToSingleStation_and_StartPlaying(serverItem, playList);

                if (LivingItemDisplayData is Radio_LivingItemDisplayData)
                {
                    MainWnd.NavigateToItemFromOtherTab.Invoke(TormeraTabViews.RadioStationsTab, (LivingItemDisplayData as Radio_LivingItemDisplayData).RadioStreamItem);
                }
            }
        }

        /// <summary>
        /// Start playback of selected item.
        /// </summary>
        private void OnPlayCommand(object sender, ExecutedRoutedEventArgs args)
        {
            // Toggles between play and stop for the current list box selection.
            playList.togglePlayStopCurrentSelection();
        }

        #endregion TabList

        private void listBoxResults_selectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Passes the list box's SelectedItems collection to the logic.
            businessLogic.setSelectedItems(listBoxResults.SelectedItems);
        }

        //called when populate ListBoxResults is ready.
        private void listBoxResults_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            businessLogic.updateSelectionButtonsState();
        }

        private void btn_OlderVersion_ShowTutorial_Click(object sender, RoutedEventArgs e)
        {
            // An empty or null link skips the launch. Otherwise the link is handed to
            // Process.Start, which opens it with the system's default handler.
            string link = tormeraKernel.Get_ShowTutorial_LinkFor_StartPage();
            if (!String.IsNullOrEmpty(link))
            {
                Process.Start(link);
            }
        }

        private void btn_OlderVersion_WhatsNew_Click(object sender, RoutedEventArgs e)
        {
            string link = tormeraKernel.Get_WhatsNew_LinkFor_StartPage();
            if (!String.IsNullOrEmpty(link))
            {
                Process.Start(link);
            }
        }

        private void btn_BuyNow_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is opened without forcing it to show.
            DialogAPI.Instance.openBuyNowDialog(noPluginCheckAndForceToShow: false);
        }


        #region IDragDropPlaylist Members

        /// <summary>
        /// Returning false here and none below means the dashboard refuses every drop; it can only
        /// be a drag source.
        /// </summary>
        bool IDragDropPlaylist.isDropAllowed(System.Windows.IDataObject data)
        {
            return false;
        }

        DragDropPlaylistType IDragDropPlaylist.isDropEnabled(System.Windows.IDataObject data, int index)
        {
            return DragDropPlaylistType.none;
        }

        bool IDragDropPlaylist.isDraggableItem(int index)
        {
            // Any row may start a drag, but data is produced only for selected track items.
            return true;
        }

        DataObject IDragDropPlaylist.getDraggedDataObject()
        {
            // The result stays null when no selected item has a track path, so no drag data is
            // offered.
            DataObject data = null;
            string[] cachedFiles = getDraggedMOPCachedFiles();

            if (cachedFiles != null)
            {
                if (data == null)
                    data = new DataObject();
                // The paths array is stored under a custom GUID format key, which the drop target
                // must look up by the same key.
                data.SetData("{987750AE-5B9F-40BA-8130-7AB33B2B27ED}", cachedFiles);
            }

            return data;
        }

        private string[] getDraggedMOPCachedFiles()
        {
            List<string> filenames = new List<string>();

            // Selected items that are not GlobalTrackItem, or have no OwnTrack, are skipped.
            var selectedItems = listBoxResults.SelectedItems.OfType<GlobalTrackItem>();
            foreach (GlobalTrackItem item in selectedItems)
            {
                if (item.OwnTrack != null)
                    filenames.Add(item.OwnTrack.Path);
            }

            if (filenames.Count > 0)
            {
                return filenames.ToArray();
            }

            // Returns null rather than an empty array, which getDraggedDataObject checks for.
            return null;
        }

        void IDragDropPlaylist.doFilesDropOnListBox(string[] paths, int index, bool isMoveInside)
        {
            //not allowed for dashboard.
        }

        void IDragDropPlaylist.doSearchLinksDropOnListBox(byte[] memdata, int targetIdx, bool isMoveInside)
        {
        }

        void IDragDropPlaylist.onPlaylistsDropOnListBox(string[] playlists, int targetIdx, bool isModeInside)
        {

        }

        #endregion



        private void listBoxResults_LayoutUpdated(object sender, EventArgs e)
        {
        }
    }
}
