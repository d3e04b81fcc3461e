/*
 * The mini player's user control ties its child controls (current playlist list, display options,
 * filter, sort, progress and copy progress) to one business logic and its data models.
 * setMiniPlayerBusinessLogic must run before any event handler or drag-drop callback, because
 * these all dereference the logic and the current playlist model it provides. Filter typing
 * reaches the logic through a timer notifier. Cover display changes and the HideDuplicates filter
 * are forwarded to the logic as events. A playlists popup menu is created on the first press of
 * the playlist view button, and drag and drop on the list is decided here by checking data formats
 * and the playlist's DropType.
 */
using System;
using BelsaTra.RSControls;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MOP;
using BelsaTra.Utils;
using System.Windows;
using BelsaTra;
using SolneTor;
using TormeraComponents;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;

namespace CytaRo
{
    public partial class MiniPlayer : UserControlEx, IPlaylistsGUIList, IDragDropPlaylist
    {
        /// <summary>
        /// Watches the filter box's text box and hands its new text to filterTextChangedDelegate,
        /// which passes it to the business logic for the current playlist.
        /// </summary>
        private Utils.TextBoxTimerNotifier filterTextBoxTimerNotifier;

        /// <summary>
        /// Null until setMiniPlayerBusinessLogic is called; nearly every handler below relies on it
        /// being set.
        /// </summary>
        private IMiniPlayerBusinessLogic bussinessLogic = null;
        private IMoTabBusinessLogic moBusinessLogic = null;

        /// <summary>
        /// Taken from the business logic; its MiniplayerPlaylist becomes currentPlaylistDataModel,
        /// which is the DataContext of the list, display, filter and sort controls.
        /// </summary>
        private MiniPlayerDataModel miniPlayerDataModel = null;
        private CurrentPlaylistDataModel currentPlaylistDataModel = null;
        /// <summary>
        /// Created lazily by initPlaylistsMenu and reused for every later opening.
        /// </summary>
        private PlaylistsMenu pPlaylistsMenu;

        public MiniPlayer()
        {
            using (new ScopedTraceNETSafe("MiniPlayer.InitializeComponent", this))
            {
                using (new ScopedTraceNETSafe("InitializeComponent", this)) { InitializeComponent(); }
            }

            MoViewBehaviour.initContextMenu();
            // The handler uses currentPlaylistDataModel and bussinessLogic, so a notification that
            // arrives before setMiniPlayerBusinessLogic would find both null.
            MoViewBehaviour.registerIsShowCoverPropertyChanged(new PropertyChangedEventHandler(IsShowCoverPicture_PropertyChanged));
            this.filterTextBoxTimerNotifier = new Utils.TextBoxTimerNotifier(this.filterPlaylistControl.filterInfoText.TextBoxNormal, new Utils.TextBoxTimerListenerDelegate(this.filterTextChangedDelegate));

            // set the IDragDropPlaylist interface to enable drag and drop
            this.currentPlaylistControl.listBoxMiniplay.SetIDragDropPlaylist(this as IDragDropPlaylist);

            // Marks the list's command menu as belonging to the mini player location.
            this.currentPlaylistControl.CommandMenuMop.Location = MoFunctionsLocation.MiniPlayer;

            // Preview events let the menu open on the press itself, before the toggle button's own
            // click handling.
            this.buttonPlaylistView.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(buttonPlaylistView_PreviewMouseLeftButtonDown);
            this.buttonPlaylistView.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(buttonPlaylistView_PreviewMouseLeftButtonUp);
        }

        /// <summary>
        /// Updates the data model of the mini player in order to update the UI. Call this function when the
        /// toggle button "Display cover pictures" is switched in the options or in MO tab.
        /// </summary>
        private void IsShowCoverPicture_PropertyChanged(object sender, EventArgs e)
        {
            // The global flag is copied into the model first, so the logic sees the new IsRichView
            // when the RichView button event is raised.
            this.currentPlaylistDataModel.IsRichView = GlobalInformation.Instance.IsShowCoverPicture;
            this.bussinessLogic.onButtonClicked(this.currentPlaylistDataModel, MiniPlayerButtons.RichView);
        }

        private void filterTextChangedDelegate(string newText)
        {
            this.bussinessLogic.onFilterTextChangedForPlaylist(currentPlaylistDataModel, newText);
        }

        /// <summary>
        /// Passes the focus notification on to the current playlist control.
        /// </summary>
        public void onGotFocus()
        {
            using (new ScopedTraceNETSafe("MiniPlayer.onGotFocus", this))
            {
                this.currentPlaylistControl.onGotFocus();
            }
        }

        #region public functions
        /// <summary>
        /// Sets the business logic of the MiniPlayer and initializes its controls.
        /// </summary>
        public void setMiniPlayerBusinessLogic(IMiniPlayerBusinessLogic bl)
        {
            // The order matters: the logic supplies the data models, and the models must exist
            // before the DataContexts and back references below are set.
            this.bussinessLogic = bl;

            // init the miniplayer
            this.miniPlayerDataModel = this.bussinessLogic.getDataModel();
            this.currentPlaylistDataModel = this.miniPlayerDataModel.MiniplayerPlaylist;

            // bind the current playlist to the current playlist control
            Binding binding = new Binding();
            binding.Source = currentPlaylistDataModel;

            this.DataContext = this.miniPlayerDataModel;
            this.currentPlaylistControl.DataContext = this.currentPlaylistDataModel;

            this.currentPlaylistControl.init(this.bussinessLogic);
            // The playlist control gets an identifier string and a display data key as they stand.
            this.currentPlaylistControl.initPlaylist("MINIPLAYER", "MultiSelectionItemDisplayData_Summary_MOP");

            // These back references let the data models reach the GUIs; registering this control
            // lets the model select a playlist through IPlaylistsGUIList.SelectItem.
            this.currentPlaylistDataModel.MiniPlayerGUIList = this.currentPlaylistControl;
            this.miniPlayerDataModel.Playlists.PlaylistsMiniplayerGUIList = this;

            // The display, filter and sort controls each get the same logic and the current
            // playlist as DataContext.
            this.displayOptionsControl.setMiniPlayerBusinessLogic(this.bussinessLogic);
            this.displayOptionsControl.DataContext = this.currentPlaylistDataModel;
            this.filterPlaylistControl.setMiniPlayerBusinessLogic(this.bussinessLogic);
            this.filterPlaylistControl.DataContext = this.currentPlaylistDataModel;
            this.sortPlaylistControl.setMiniPlayerBusinessLogic(this.bussinessLogic);
            this.sortPlaylistControl.DataContext = this.currentPlaylistDataModel;

            // register for changes in some filters on playlist
            this.currentPlaylistDataModel.MopCommonFilters.PropertyChanged += new PropertyChangedEventHandler(MopCommonFilters_PropertyChanged);

            // passes the business logic to the progress controls
            this.progressCtrl.init(this.bussinessLogic);
            this.copyProgressCtrl.init(this.bussinessLogic);
        }

        public void setMoBusinessLogic(IMoTabBusinessLogic moBusinessLogic)
        {
            this.moBusinessLogic = moBusinessLogic;
        }

        #endregion public functions

        #region IPlaylistsGUIList
        void IPlaylistsGUIList.SelectItem(object item)
        {
            // Anything that is not a PlaylistItem becomes null through the cast, which clears the
            // mini player's playlist selection.
            miniPlayerDataModel.Playlists.MiniplayerSelectedPlaylist = item as PlaylistItem;
        }
        #endregion

        #region playlists menu
        private void initPlaylistsMenu()
        {
            // The guard means the Closed handler and placement callback are attached only once,
            // however often the button is pressed.
            if (pPlaylistsMenu == null)
            {
                pPlaylistsMenu = new PlaylistsMenu();
                pPlaylistsMenu.Closed += new EventHandler(pPlaylistsMenu_Closed);

                pPlaylistsMenu.setMiniPlayerBusinessLogic(this.bussinessLogic);

                pPlaylistsMenu.Placement = PlacementMode.Custom;
                pPlaylistsMenu.CustomPopupPlacementCallback += GUIUtils.placePopupBelowTarget;
            }
        }

        void buttonPlaylistView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            initPlaylistsMenu();
            // The button stays checked while the menu is open; pPlaylistsMenu_Closed unchecks it.
            this.buttonPlaylistView.IsChecked = true;
            this.bussinessLogic.openPlaylistView();

            pPlaylistsMenu.open(this.buttonPlaylistView);
        }

        private void buttonPlaylistView_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releases the capture taken on press, and from now on the menu may close when the
            // user clicks elsewhere.
            this.buttonPlaylistView.ReleaseMouseCapture();
            if (pPlaylistsMenu != null) pPlaylistsMenu.StaysOpen = false;
        }

        void pPlaylistsMenu_Closed(object sender, EventArgs e)
        {
            this.buttonPlaylistView.IsChecked = false;
        }
        #endregion

        #region IDragDropPlaylist members

        bool IDragDropPlaylist.isDropAllowed(IDataObject data)
        {
            // A drop is accepted for dropped files or for any of three custom formats;
            // isDropEnabled checks the same list.
            return data.GetDataPresent(System.Windows.DataFormats.FileDrop) ||
                   data.GetDataPresent("{DD1A23AC-52C5-4C01-9F75-AB8FC636B769}") ||
                   data.GetDataPresent("{987750AE-5B9F-40BA-8130-7AB33B2B27ED}") ||
                   data.GetDataPresent("{C81CDA3A-1D5C-11E0-96B0-577ADFD72085}");
        }

        DragDropPlaylistType IDragDropPlaylist.isDropEnabled(IDataObject data, int index)
        {
            if (data.GetDataPresent(System.Windows.DataFormats.FileDrop) ||
                data.GetDataPresent("{DD1A23AC-52C5-4C01-9F75-AB8FC636B769}") ||
                data.GetDataPresent("{987750AE-5B9F-40BA-8130-7AB33B2B27ED}") ||
                data.GetDataPresent("{C81CDA3A-1D5C-11E0-96B0-577ADFD72085}"))
            {
                // The playlist's DropType picks the mode; any DropType besides these two gives
                // Disabled even for accepted data.
                switch (this.currentPlaylistDataModel.DropType)
                {
                    case DropTypes.AllowInside:
                        return DragDropPlaylistType.Inside;

                    case DropTypes.AllowBetweenAndInside:
                        return DragDropPlaylistType.Moveable;
                }
            }

            return DragDropPlaylistType.Disabled;
        }

        bool IDragDropPlaylist.isDraggableItem(int index)
        {
            // Every index is draggable; nothing is checked.
            return true;
        }


        DataObject IDragDropPlaylist.getDraggedDataObject()
        {
            DataObject draggedDataObject = null;

            // The null second argument is passed to the logic unchanged, and each format is added
            // only when the logic returns a list. If both calls return null, the method returns
            // null.
            string[] draggedFiles2 = this.bussinessLogic.getDraggedRealFilesFromPlaylist(currentPlaylistDataModel, null);
            if (draggedFiles2 != null)
            {
                if (draggedDataObject == null) draggedDataObject = new DataObject();
                draggedDataObject.SetData(DataFormats.FileDrop, draggedFiles2);
            }

            string[] draggedFiles3 = this.bussinessLogic.getDraggedMOPFilesFromPlaylist(currentPlaylistDataModel, null);
            if (draggedFiles3 != null)
            {
                if (draggedDataObject == null) draggedDataObject = new DataObject();
                draggedDataObject.SetData("{DD1A23AC-52C5-4C01-9F75-AB8FC636B769}", draggedFiles3);
            }

            return draggedDataObject;
        }

        void IDragDropPlaylist.doFilesDropOnListBox(string[] paths, int index, bool isMoveInside)
        {
            // File and search-link drops go to the logic with the current playlist, the target
            // index and the inside flag unchanged.
            this.bussinessLogic.onFilesDropOnPlaylist(currentPlaylistDataModel, paths, index, isMoveInside);
        }

        void IDragDropPlaylist.doSearchLinksDropOnListBox(byte[] memdata, int index, bool isMoveInside)
        {
            this.bussinessLogic.onSearchLinksDropOnPlaylist(currentPlaylistDataModel, memdata, index, isMoveInside);
        }

        void IDragDropPlaylist.onPlaylistsDropOnListBox(string[] playlists, int targetIdx, bool isModeInside)
        {
        }
        #endregion

        #region class MiniPlayer listeners
        private void MopCommonFilters_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a HideDuplicates change is forwarded; other filter properties are ignored here.
            if (e.PropertyName == "HideDuplicates")
            {
                this.bussinessLogic.onHideDuplicatesChanged();
            }
        }

        #endregion class MiniPlayer listeners
    }
}
