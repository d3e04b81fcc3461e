/*
 * Hosts the playlists tab: a list of playlists next to the tab's own playlist, with toolbar,
 * display, sort, filter and progress controls around them. The constructor only wires event
 * handlers. setMiniPlayerBusinessLogic must run before any of those handlers fire, because it
 * fills the business-logic and data-model fields they use and gives each child control its data
 * context. User actions are passed to the mini-player business logic together with the tab's
 * playlist model: selection, double-click, in-place renaming, toolbar buttons, filter text and
 * drag and drop. The class also serves as the drag-drop handler and as the playlists GUI list for
 * that model.
 */
namespace CytaRo
{
    using TormeraComponents;
    using BelsaTra.RSControls;
    using BelsaTra.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Utils;

    /// <summary>
    /// Interaction logic for TabPlaylistNormalView.xaml
    /// </summary>
    public partial class TabPlaylistNormalView : UserControlEx, MOP.IPlaylistsGUIList, IDragDropPlaylist
    {
        /// <summary>
        /// Ties the filter box's text box to filterTextChangedDelegate. The field keeps the
        /// notifier for the control's lifetime.
        /// </summary>
        private Utils.TextBoxTimerNotifier filterTextBoxTimerNotifier;
        

        public TabPlaylistNormalView()
        {
			// InitializeComponent runs inside two nested trace scopes. Each scope is disposed when
			// its using block ends, the inner one first.
			using (new ScopedTraceNETSafe("TabPlaylistNormalView.InitializeComponent", this))
			{
				using (new ScopedTraceNETSafe("InitializeComponent", this))
				{
					InitializeComponent();
				}
			}

            //------------------

            MoViewBehaviour.initContextMenu();
			// When the show-cover setting changes, IsShowCoverPicture_PropertyChanged is called.
			MoViewBehaviour.registerIsShowCoverPropertyChanged(IsShowCoverPicture_PropertyChanged);
            
			filterTextBoxTimerNotifier = new TextBoxTimerNotifier(filterPlaylistControl.filterInfoText.TextBoxNormal, this.filterTextChangedDelegate);
            // These handlers all reach bussinessLogic or miniPlayerDataModel. Both fields stay
            // null until setMiniPlayerBusinessLogic is called.
            playlistsControl.listBoxPlaylists.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.playlistsControl_SelectionChanged);
            playlistsControl.listBoxPlaylists.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(this.playlistsControl_GotKeyboardFocus); 
            playlistsControl.listBoxPlaylists.ListBoxEditItemFeature.EditItemMode += new InplaceEditManager.ListBoxEditItemFeature.ListBoxEditItemModeEventHandler(this.playlistsControl_EditItemModeChanged);
            playlistsControl.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.playlistsControl_OnMouseDoubleClick);

            //------------------
            
            currentPlaylistControl.listBoxMiniplay.SetIDragDropPlaylist(this);
            // the tab's own playlist (TabPlaylist) is the one the list's functions menu acts on
            currentPlaylistControl.CommandMenuMop.Location = MoFunctionsLocation.MOP;

            //------------------            

            playlistToolBarControl.buttonDeletePlaylists.Click += new RoutedEventHandler(buttonDeletePlaylists_Click);
        }

	    private void IsShowCoverPicture_PropertyChanged(object sender, EventArgs e)
	    {
			// The global cover flag is copied into the model first, so the ToggleRichView request
			// sees the new value.
			currentPlaylistDataModel.IsRichView = GlobalInformation.Instance.IsShowCoverPicture;
		    bussinessLogic.onButtonClicked(currentPlaylistDataModel, MOP.MiniPlayerButtons.ToggleRichView);
	    }
	
	    /// <summary>
	    /// Links the tab to the business logic and its data model. The tab's playlist model comes
	    /// from the data model's TabPlaylist. After that, each child control is given the business
	    /// logic and the data context it binds to.
	    /// </summary>
	    public void setMiniPlayerBusinessLogic(MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
            this.bussinessLogic = bussinessLogic;
            this.miniPlayerDataModel = bussinessLogic.getDataModel();
            this.currentPlaylistDataModel = miniPlayerDataModel.TabPlaylist;

            // The models keep back-references to the GUI lists: the current playlist control for
            // the tab's playlist, and this view for the playlists list.
            this.currentPlaylistDataModel.MiniPlayerGUIList = currentPlaylistControl;
            this.miniPlayerDataModel.Playlists.PlaylistsTabPLGUIList = this;

            playlistToolBarControl.setMiniPlayerBusinessLogic( bussinessLogic );
            playlistToolBarControl.DataContext = this.currentPlaylistDataModel;
            // The menu's data context is bound instead of assigned, so it follows whichever
            // playlist is stored in PlaylistTabSelectedPlaylist.
            playlistToolBarControl.menuPlaylists.SetBinding(System.Windows.FrameworkElement.DataContextProperty, new Binding("PlaylistTabSelectedPlaylist") { Source = miniPlayerDataModel.Playlists });
            this.DataContext = miniPlayerDataModel;

            playlistsControl.DataContext = this.miniPlayerDataModel;

            //####################

            currentPlaylistControl.DataContext = this.currentPlaylistDataModel;
            // The control is given the business logic before its playlist is set up. The playlists
            // list box is then passed in as its secondary list.
            currentPlaylistControl.init( this.bussinessLogic);
            currentPlaylistControl.initPlaylist("PLAYLISTTAB", "MultiSelectionItemDisplayData_Summary_MOP");
            currentPlaylistControl.initSecondaryPlaylist("TABPL PLAYLISTS", playlistsControl.listBoxPlaylists);            

            //####################

            displayOptionsControl.setMiniPlayerBusinessLogic( bussinessLogic );
            displayOptionsControl.DataContext = this.currentPlaylistDataModel;

            //####################

            sortPlaylistControl.setMiniPlayerBusinessLogic( bussinessLogic );
            sortPlaylistControl.DataContext = this.currentPlaylistDataModel;
            
            //####################

            filterPlaylistControl.setMiniPlayerBusinessLogic(bussinessLogic);
            filterPlaylistControl.DataContext = this.currentPlaylistDataModel;

            //####################

            playlistsControl.setMiniPlayerBusinessLogic(bussinessLogic);

            //####################

            progressCtrl.init( this.bussinessLogic );
            copyProgressCtrl.init(this.bussinessLogic);
        }

        /// <summary>
        /// Only stores the tab-level business logic.
        /// </summary>
        public void setMoBusinessLogic(MOP.IMoTabBusinessLogic moBusinessLogic)
        {
            this.moBusinessLogic = moBusinessLogic;
        }

        private void playlistsControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // While the playlists model has IgnoreSelectionChanged set, selection changes are not
            // passed on, and drag and drop is not updated.
            if (miniPlayerDataModel.Playlists.IgnoreSelectionChanged) return;
            // OfType drops any selected entry that is not a PlaylistItem, so the business logic
            // gets only playlists, and may get an empty list.
            var l = playlistsControl.listBoxPlaylists.SelectedItems.OfType<MOP.PlaylistItem>().ToList();
            bussinessLogic.onSelectedPlaylistChangedInPlaylistsTab(l);

            // Dragging is switched on or off after the business logic has handled the new
            // selection, based on the model's selectedPlaylistCanBeDragged.
            playlistsControl.listBoxPlaylists.EnableDragAndDrop(miniPlayerDataModel.Playlists.selectedPlaylistCanBeDragged);
        }

        private void OnPlaylistsControlGotFocus()
        {
            bussinessLogic.onSetFocusToTabPlaylistPlaylistControl();
        }

        private void playlistsControl_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The focus notice is queued at Input priority instead of being called inline, so it
            // runs after the keyboard-focus event has been handled.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Input, new Action(delegate()
            {
                OnPlaylistsControlGotFocus();
            }));
        }

        private void playlistsControl_OnMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click with no playlist selected does nothing. Otherwise the current
            // playlist control takes focus and plays its first available item.
            var playlistItem = playlistsControl.listBoxPlaylists.SelectedItem as MOP.PlaylistItem;
            if (playlistItem != null)
                currentPlaylistControl.setFocusAndPlayFirstAvailableItem(true);
        }

        /// <summary>
        /// The helper for the item being renamed, together with its edit manager. Both are null
        /// when no rename is in progress.
        /// </summary>
        private ListOfPlaylistControlInplaceEdit ListOfPlaylistControlInplaceEdit = null;
        private InplaceEditManager.ListBoxControlInplaceEdit listBoxControlInplaceEdit_ListOfPlaylists = null;

        private void playlistsControl_EditItemModeChanged(object sender, InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            inplaceEdit_EditItemModeChanged(e);
        }

        /// <summary>
        /// Entering edit mode creates a new editor. Save and cancel act only if an editor exists,
        /// and then drop it, so a repeated save or cancel does nothing.
        /// </summary>
        protected void inplaceEdit_EditItemModeChanged(InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            switch (e.EventAction)
            {
                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.EnterEditMode:
                    inplaceEdit_EnterEditMode(e);
                    break;

                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.SaveAndExit:
                    if (listBoxControlInplaceEdit_ListOfPlaylists != null)
                    {
                        listBoxControlInplaceEdit_ListOfPlaylists.SaveAndExit();
                        listBoxControlInplaceEdit_ListOfPlaylists = null;
                    }
                    break;

                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.ExitWithoutSave:
                    if (listBoxControlInplaceEdit_ListOfPlaylists != null)
                    {
                        listBoxControlInplaceEdit_ListOfPlaylists.Cancel();
                        listBoxControlInplaceEdit_ListOfPlaylists = null;
                    }
                    break;
            }
        }

        protected void inplaceEdit_EnterEditMode(InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            // If the clicked item is already being edited, the current editor is kept instead of
            // being replaced.
            if (listBoxControlInplaceEdit_ListOfPlaylists != null && listBoxControlInplaceEdit_ListOfPlaylists.IsAlreadyInEditMode(e.ClickItem))
            {
                return;
            }

            // Each edit gets a new helper pair built on the list box that raised the event.
            this.ListOfPlaylistControlInplaceEdit = new ListOfPlaylistControlInplaceEdit(e.ListBoxWithEditableItems, bussinessLogic);
            listBoxControlInplaceEdit_ListOfPlaylists = new InplaceEditManager.ListBoxControlInplaceEdit(e.ListBoxWithEditableItems, this.ListOfPlaylistControlInplaceEdit);
            // If Enter fails, both fields are cleared, so a later save or cancel event finds no
            // editor.
            if (!listBoxControlInplaceEdit_ListOfPlaylists.Enter(e))
            {
                this.ListOfPlaylistControlInplaceEdit = null;
                listBoxControlInplaceEdit_ListOfPlaylists = null;
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////

        private void buttonDeletePlaylists_Click(object sender, RoutedEventArgs e)
        {
            // Deletes every playlist in PlaylistTabSelectedPlaylists, which may be more than one.
            bussinessLogic.onDeletePlaylists(miniPlayerDataModel.Playlists.PlaylistTabSelectedPlaylists);
        }

        ///////////////////////////////////////////////////////////////////////////////////

        private void playlistToolBarControl_NewPlaylist(object sender, System.Windows.RoutedEventArgs e)
        {
            // Every toolbar action sends the tab's playlist model and a button code to the same
            // onButtonClicked entry point.
            bussinessLogic.onButtonClicked(currentPlaylistDataModel, MOP.MiniPlayerButtons.NewPlaylist);
        }

        private void playlistToolBarControl_CreatePlaylist(object sender, System.Windows.RoutedEventArgs e)
        {
            bussinessLogic.onButtonClicked(currentPlaylistDataModel, MOP.MiniPlayerButtons.CreatePlaylistFromPlayingList);
        }

        private void playlistToolBarControl_ClonePlaylist(object sender, System.Windows.RoutedEventArgs e)
        {
            bussinessLogic.onButtonClicked(currentPlaylistDataModel, MOP.MiniPlayerButtons.ClonePlaylist);
        }

        private void playlistToolBarControl_ImportPlaylist(object sender, System.Windows.RoutedEventArgs e)
        {
            bussinessLogic.onButtonClicked(currentPlaylistDataModel, MOP.MiniPlayerButtons.ImportPlaylist);
        }

        private void playlistToolBarControl_ExportPlaylist(object sender, System.Windows.RoutedEventArgs e)
        {
            bussinessLogic.onButtonClicked(currentPlaylistDataModel, MOP.MiniPlayerButtons.ExportPlaylist);
        }

        private void playlistToolBarControl_DeletePlaylists(object sender, System.Windows.RoutedEventArgs e)
        {
            bussinessLogic.onDeletePlaylists(miniPlayerDataModel.Playlists.PlaylistTabSelectedPlaylists);
        }
        
        ///////////////////////////////////////////////////////////////////////////////////

        private void filterTextChangedDelegate(string newText)
        {
            // The text is applied as the filter of the tab's own playlist.
            bussinessLogic.onFilterTextChangedForPlaylist(currentPlaylistDataModel, newText);            
        }

        ///////////////////////////////////////////////////////////////////////////////////

        void MOP.IPlaylistsGUIList.SelectItem(Object item)
        {
            // The single item is wrapped in a one-element list and set as the tab's selection. If
            // the item is not a PlaylistItem, the list holds one null.
            var l = new List<MOP.PlaylistItem>();
            l.Add(item as MOP.PlaylistItem);
            miniPlayerDataModel.Playlists.PlaylistTabSelectedPlaylists = l;
        }

        public void onGotFocus()
        {
            currentPlaylistControl.onGotFocus();
        }

        /// <summary>
        /// All four fields are null until the setters run.
        /// </summary>
        MOP.IMiniPlayerBusinessLogic bussinessLogic = null;
        MOP.IMoTabBusinessLogic moBusinessLogic = null;
        MOP.MiniPlayerDataModel miniPlayerDataModel = null;
        MOP.CurrentPlaylistDataModel currentPlaylistDataModel = null;

        MOP.EActionFrom from = MOP.EActionFrom.PlaylistControl;

        ///////////////////////////////////ButtonLogic-Anfang////////////////////////////////////
        
        private void listBoxMiniplay_CheckChangedClick(object sender, RoutedEventArgs e)
        {
        }

        ///////////////////////////////////ButtonLogic-Ende////////////////////////////////////

        #region -----------------  IDragDropPlaylist ------------------

        bool IDragDropPlaylist.isDropAllowed(System.Windows.IDataObject data)
        {
            // Files are accepted from the file system, or in any of three custom clipboard
            // formats.
            if (data.GetDataPresent(DataFormats.FileDrop) ||
                data.GetDataPresent("{DD1A23AC-52C5-4C01-9F75-AB8FC636B769}") ||
                data.GetDataPresent("{987750AE-5B9F-40BA-8130-7AB33B2B27ED}") ||
                data.GetDataPresent("{C81CDA3A-1D5C-11E0-96B0-577ADFD72085}") ) 
                return true;                       
            return false;
        }

        DragDropPlaylistType IDragDropPlaylist.isDropEnabled(System.Windows.IDataObject data, int index)
        {
            if (data.GetDataPresent(DataFormats.FileDrop) ||
                data.GetDataPresent("{DD1A23AC-52C5-4C01-9F75-AB8FC636B769}") ||
                data.GetDataPresent("{987750AE-5B9F-40BA-8130-7AB33B2B27ED}") ||
                data.GetDataPresent("{C81CDA3A-1D5C-11E0-96B0-577ADFD72085}") )
            {
                // An accepted drop uses the tab playlist's DropType. A DropType that is neither
                // Move nor Copy, like any other data, falls through to None.
                switch (currentPlaylistDataModel.DropType)
                {
                    case MOP.DropTypes.Move:
                        return DragDropPlaylistType.Move;
                    case MOP.DropTypes.Copy:
                        return DragDropPlaylistType.Copy;
                }
            }
            
            return DragDropPlaylistType.None;
        }

        bool IDragDropPlaylist.isDraggableItem(int index)
        {
            // Every position in the list can be dragged.
            return true;
        }

        System.Windows.DataObject IDragDropPlaylist.getDraggedDataObject()
        {
            // The DataObject is created only when at least one file list is returned. When both
            // lists are null, the method returns null.
            System.Windows.DataObject data = null;
            string[] realfiles = bussinessLogic.getDraggedRealFilesFromPlaylist(currentPlaylistDataModel, null);
            if (realfiles != null)
            {
                if (data == null) data = new System.Windows.DataObject();
                // Normal files (e.g. mp4, avi, ...)
                data.SetData(DataFormats.FileDrop, realfiles);
            }

            // If both calls return lists, one DataObject holds both: the real files under FileDrop
            // and the MOP files under the custom format.
            string[] mopfiles = bussinessLogic.getDraggedMOPFilesFromPlaylist(currentPlaylistDataModel, null);
            if (mopfiles != null)
            {
                if (data == null) data = new System.Windows.DataObject();
                // MOP files (e.g. aav, mpc, ...)
                data.SetData("{DD1A23AC-52C5-4C01-9F75-AB8FC636B769}", mopfiles);                
            }
            return data;
        }

        void IDragDropPlaylist.doFilesDropOnListBox(string[] paths, int index, bool isMoveInside)
        {
            // The business logic gets the paths, the target index and whether the drop moves items
            // within the list.
            bussinessLogic.onFilesDropOnPlaylist(currentPlaylistDataModel, paths, index, isMoveInside);
        }

        void IDragDropPlaylist.doSearchLinksDropOnListBox(byte[] memdata, int index, bool isMoveInside)
        {
        }

        void IDragDropPlaylist.onPlaylistsDropOnListBox(string[] playlists, int targetIdx, bool isModeInside)
        {
        }

        #endregion
    }
}
