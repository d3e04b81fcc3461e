using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.ComponentModel;
using BelsaTra;
using MOP;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows.Interop;
using System.Windows.Threading;

namespace CytaRo
{
    public partial class MoDuplicatesDialog : WPFWindow
    {
        /// <summary>
        /// Opens the duplicates dialog for the selected item of the MO Tab. 
        /// </summary>
        /// <param name="itemVM">The selected item of the MO Tab.</param>
        public static void manageDuplicates(UVItemViewModel itemVM)
        {
            manageDuplicates(new MoDuplicatesDialogInput(itemVM));
        }

        /// <summary>
        /// Opens the duplicates dialog for the item with the given path.
        /// </summary>
        /// <param name="path">The path of the item whose duplicates are managed in the dialog.</param>
        public static void manageDuplicates(string path)
        {
            manageDuplicates(new MoDuplicatesDialogInput(path));
        }

        /// <summary>
        /// Opens the duplicates dialog for the item with the given artist and title.
        /// </summary>
        /// <param name="artist">The artist of the item whose duplicates are managed in the dialog.</param>
        /// <param name="title">The title of the item whose duplicates are managed in the dialog.</param>
        /// <param name="isVideo">the item is a video.</param>
        public static void manageDuplicates(string artist, string title, bool isVideo)
        {
            manageDuplicates(new MoDuplicatesDialogInput(artist, title, isVideo));
        }

        public static void manageDuplicates(MoDuplicatesDialogInput input)
        {
            // The view model is static and shared by every dialog instance, so it is cleared first
            // to drop the state left over from the last dialog.
            viewModel.reset();

            // The business logic fills the view model from the input. When it returns false, no
            // dialog is shown and nothing else is touched.
            if (!MoTabHolder.MoTabBusinessLogic.startManagingDuplicates(input, viewModel)) return;
            IMoConfig config = MoTabHolder.MoTabBusinessLogic.getMoConfig();
            
            // open the dialog
            MoDuplicatesDialog dialog = new MoDuplicatesDialog();
            // The constructor already sets this DataContext. Setting it again here makes the
            // dialog bind to the view model that was just filled.
            dialog.DataContext = viewModel;
            dialog.Owner = Application.Current.MainWindow;
            // This is a modal call. The work after the dialog closes runs in
            // MoDuplicatesDialog_Closing, not here.
            dialog.ShowDialog();
        }

        #region members

        /// <summary>
        /// There is one instance for the whole application. This holds up only because the dialog
        /// is shown modally, so two dialogs never share it at once.
        /// </summary>
        protected static MoDuplicatesDialogViewModel viewModel = new MoDuplicatesDialogViewModel();

        private ContextMenu contextMenu;
        /// <summary>
        /// This flag is read in MoDuplicatesDialog_Closing. It stays false when the window closes
        /// through Cancel or the title bar, so those changes are dropped.
        /// </summary>
        private bool applyDuplicatesChangesOnClosing = false;

        #endregion

        #region constructors and init

        public MoDuplicatesDialog()
        {
            this.InitializeComponent();

            this.DataContext = viewModel;

            // init the duplicates list
            this.duplicatesListUserCtrl.listView.init(MoView.DuplicatesList, MoTabHolder.MoTabBusinessLogic, viewModel.DuplicateFilesViewData, false);
            this.duplicatesListUserCtrl.listView.SelectionChanged += new SelectionChangedEventHandler(listView_SelectionChanged);
            this.duplicatesListUserCtrl.listView.ContextMenuOpening += new ContextMenuEventHandler(listView_ContextMenuOpening);
            this.btnCut.Click += new RoutedEventHandler(btnCut_Click);
            this.btnToggleVisible.Click += new RoutedEventHandler(btnToggleVisible_Click);
            this.btnToggleReviewed.Click += new RoutedEventHandler(btnToggleReviewed_Click);
            this.btnToggleDeleted.Click += new RoutedEventHandler(btnToggleDeleted_Click);
            this.btnFinish.Click += new RoutedEventHandler(btnFinish_Click);

            // init context menu
            contextMenu = (ContextMenu)GUIUtils.GetResource("contextMenu", this.Resources);
            // The context menu is a resource and sits outside the visual tree, so it does not
            // inherit the window's DataContext. Its IsChecked and IsEnabled bindings need it set
            // by hand.
            contextMenu.DataContext = this.DataContext;
            // One routed handler on the menu serves every item. The action comes from each item's
            // Tag.
            contextMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(contextMenuItem_Click));
            this.btnOK.Click += new RoutedEventHandler(btnOK_Click);
            this.btnCancel.Click += new RoutedEventHandler(btnCancel_Click);
            this.Loaded += new RoutedEventHandler(MoDuplicatesDialog_Loaded);
            this.Closing += new CancelEventHandler(MoDuplicatesDialog_Closing);
            this.duplicatesListUserCtrl.listView.Loaded += new RoutedEventHandler(listView_Loaded);

            applyDuplicatesChangesOnClosing = false;
        }

        protected void MoDuplicatesDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // make the list the current playlist
            this.duplicatesListUserCtrl.listView.setAsCurrentPlaylist();
            // This fills the enabled and checked flags for the first selection. Before this they
            // keep whatever reset left.
            updateUI();
        }

        protected void MoDuplicatesDialog_Closing(object sender, CancelEventArgs e)
        {
            // The list is uninitialized before the business logic finishes, and this runs on every
            // close path. Whether the changes are applied depends only on
            // applyDuplicatesChangesOnClosing.
            this.duplicatesListUserCtrl.listView.uninit();
            MoTabHolder.MoTabBusinessLogic.finishManagingDuplicates(this.applyDuplicatesChangesOnClosing, viewModel);
        }

        /// <summary>
        /// Adjust the dialog size to fit all columns and rows in the list.
        /// </summary>
        protected void listView_Loaded(object sender, RoutedEventArgs e)
        {
            // calculate the difference between the total width or height of all columns in the list
            //  and the UI width or height available for the list (if not all columns/rows are shown,
            //  scrolling is enabled)
            double diffWidth = this.ActualWidth - this.duplicatesListUserCtrl.listView.ActualWidth;
            // These differences are the space around the list. They are measured before the
            // optional columns are shown, so they do not depend on those columns.
            double diffHeight = this.ActualHeight - this.duplicatesListUserCtrl.listView.ActualHeight;

            // show the more columns of the duplicates list if they contain values 
            //  in at least one of the items (even if the new width of the the 
            //  dialog will be less then the total width of the list)
            this.duplicatesListUserCtrl.listView.showColumn(MoColumn.Genre, viewModel.existMoreGenres());
            this.duplicatesListUserCtrl.listView.showColumn(MoColumn.Album, viewModel.existMoreAlbums());
            this.duplicatesListUserCtrl.listView.showColumn(MoColumn.Album_Artist, viewModel.existMoreAlbumArtists());

            // This runs at Render priority so layout has finished with the newly shown columns.
            // Otherwise getColumnsTotalWidth would return stale widths.
            UIDispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
            {
                double columnWidthSum = this.duplicatesListUserCtrl.listView.getColumnsTotalWidth();

                // 10 is the frame around the dialog
                double dialogWidth = columnWidthSum + diffWidth + SystemParameters.VerticalScrollBarWidth + 10;
                // The width is clamped to MinWidth below and the work area above. For example, 900
                // of columns plus 60 of chrome, 17 of scrollbar and 10 of frame gives 987, which
                // becomes 800 on an 800-wide work area.
                dialogWidth = Math.Max(dialogWidth, this.MinWidth);
                dialogWidth = Math.Min(dialogWidth, SystemParameters.WorkArea.Width);
                // This centres the dialog inside the work area. WorkArea.Left is added because the
                // work area need not start at 0, for example with a taskbar on the left.
                double newLeftPos = (SystemParameters.WorkArea.Width - dialogWidth) / 2 + SystemParameters.WorkArea.Left;

                this.Width = dialogWidth;
                this.Left = newLeftPos;

                // adjust the height of the dialog to the number of items in the list
                int rows = this.duplicatesListUserCtrl.listView.Items.Count;
                // The row count is held between 2 and 7. With 10 items the height covers 7 rows,
                // so the list scrolls. With 1 item the height still covers 2 rows.
                rows = Math.Max(rows, 2);
                rows = Math.Min(rows, 7);

                double headerHeight = this.duplicatesListUserCtrl.listView.getHeaderHeight();
                // One extra row height is added as spare room. With 3 items the height is 4 row
                // heights plus the header.
                double rowsHeight = (rows + 1) * this.duplicatesListUserCtrl.getItemHeight() + headerHeight;

                // 10 is the frame around the dialog
                double dialogHeight = rowsHeight + diffHeight + SystemParameters.HorizontalScrollBarButtonWidth + 10;
                dialogHeight = Math.Max(dialogHeight, this.MinHeight);
                dialogHeight = Math.Min(dialogHeight, SystemParameters.WorkArea.Height);
                double newTopPos = (SystemParameters.WorkArea.Height - dialogHeight) / 2 + SystemParameters.WorkArea.Top;

                this.Height = dialogHeight;
                this.Top = newTopPos;
            }));
        }

        #endregion

        #region event listener

        protected void listView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            updateUI();
        }

        protected void listView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // open the context menu only if the click was in an item
            FrameworkElement item = e.Source as FrameworkElement;
            // The menu is cleared first so a right click outside any item, on the header or on
            // empty space, opens no menu.
            item.ContextMenu = null;

            ListViewItem ancestorLVItem = GUIUtils.FindVisualAncestorByType<ListViewItem>(e.OriginalSource as DependencyObject);
            if (ancestorLVItem == null) return;

            // The event is marked handled so WPF does not also open the element's default context
            // menu.
            e.Handled = true;

            item.ContextMenu = this.contextMenu;
            item.ContextMenu.IsOpen = true;
        }

        protected void contextMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = e.OriginalSource as MenuItem;
            if (menuItem.Tag == null) return;

            // Every MenuItem in the resource carries a DuplicatesAction Tag. Items without a Tag
            // are ignored above.
            DuplicatesAction action = (DuplicatesAction)menuItem.Tag;
            applyAction(action);
        }

        #endregion

        #region commands

        /// <summary>
        /// Returns the selected item and null if more than one or no items are selected.
        /// </summary>
        /// <returns>The selected item of the list.</returns>
        protected UVItemViewModel getSelectedItem()
        {
            IList items = this.duplicatesListUserCtrl.listView.SelectedItems;
            // This returns null both for an empty selection and for a multiple selection. Cut and
            // open folder act on a single file only.
            if (items.Count != 1) return null;

            UVItemViewModel item = (UVItemViewModel)items[0];
            return item;
        }

        /// <summary>
        /// Calls the Audio Cutter for the selected item if exactly one item is selected. If the cut
        /// media file got a new path, asks whether the changes should be saved and closes the dialog.
        /// If the media file was not cut, nothing happens.
        /// </summary>
        protected void cutDuplicate()
        {
            UVItemViewModel item = getSelectedItem();
            if (item == null) return;

            // Only a successful cut that left a new path in ItemCutWithNewPath ends the dialog.
            // Any other result keeps the dialog open.
            if (MoTabHolder.MoTabBusinessLogic.cutDuplicate(item, viewModel, getWndHandle()))
            {
                if (viewModel.ItemCutWithNewPath != null)
                {
                    string msg = GUIUtils.GetStringResource("Mo_DuplicatesDialog_AskSaveChangesWhenDuplicateCutNewPath_Text");
                    MessageBoxResult result = MessageBox.Show(msg, this.Title, MessageBoxButton.YesNo);
                    // The flag must be set before DialogResult. Setting DialogResult closes the
                    // window at once and runs Closing, which reads the flag.
                    this.applyDuplicatesChangesOnClosing = (result == MessageBoxResult.Yes);
                    this.DialogResult = false;   // close the dialog
                }
            }
        }

        /// <summary>
        /// Opens an Explorer with the seleted item if exactly one item is selected, 
        /// nothing happens otherwise.
        /// </summary>
        protected void openFolder()
        {
            UVItemViewModel item = getSelectedItem();
            if (item == null) return;

            MoTabHolder.MoTabBusinessLogic.showFileInFolder(item);
        }

        protected void btnCut_Click(object sender, RoutedEventArgs e)
        {
            this.cutDuplicate();
        }

        protected void toggleVisible()
        {
            foreach (UVItemViewModel item in this.duplicatesListUserCtrl.listView.SelectedItems)
            {
                // AreAllSelectedFilesVisible is not refreshed until updateUI, so every selected
                // item gets the same value. If all are visible, all become invisible. If any is
                // invisible, all become visible.
                item.IsDuplicateVisible = !viewModel.AreAllSelectedFilesVisible;
            }
            updateUI();
        }

        protected void btnToggleVisible_Click(object sender, RoutedEventArgs e)
        {
            toggleVisible();
        }

        protected void toggleReviewed()
        {
            foreach (UVItemViewModel item in this.duplicatesListUserCtrl.listView.SelectedItems)
            {
                // This follows the same rule as toggleVisible: a mixed selection becomes all
                // reviewed.
                item.IsReviewed = !viewModel.AreAllSelectedFilesReviewed;
            }
            updateUI();
        }

        protected void btnToggleReviewed_Click(object sender, RoutedEventArgs e)
        {
            toggleReviewed();
        }

        protected void toggleDeleted()
        {
            foreach (UVItemViewModel item in this.duplicatesListUserCtrl.listView.SelectedItems)
            {
                // This follows the same rule as toggleVisible: a mixed selection becomes all
                // marked for deletion.
                item.IsDuplicateDeleted = !viewModel.AreAllSelectedFilesDeleted;
            }
            updateUI();
        }

        protected void btnToggleDeleted_Click(object sender, RoutedEventArgs e)
        {
            toggleDeleted();
        }

        protected void deleteInvisibleDuplicates()
        {
            foreach (UVItemViewModel item in viewModel.DuplicateFilesViewData.Items)
            {
                // This covers all items, not just the selection. Visible items keep their delete
                // flag, and no item is ever unmarked here.
                if (!item.IsDuplicateVisible) item.IsDuplicateDeleted = true;
            }
            updateUI();
        }

        private void applyFinishAction(DuplicatesAction action)
        {
            foreach (UVItemViewModel item in viewModel.DuplicateFilesViewData.Items)
            {
                // Unselected items are reset to the opposite state. An empty selection therefore
                // makes every item invisible.
                bool isSelItem = (this.duplicatesListUserCtrl.listView.SelectedItems.IndexOf(item) != -1);
                switch (action)
                {
                    case DuplicatesAction.SetVisibleAndReviewedForSelection:
                        item.IsDuplicateVisible = isSelItem;
                        item.IsReviewed = isSelItem;
                        // Here unselected items keep their existing delete flag. Only the
                        // selection is cleared of it.
                        if (isSelItem) item.IsDuplicateDeleted = false;
                        break;
                    case DuplicatesAction.SetVisibleForSelectionAndDeleteDuplicates:
                        item.IsDuplicateVisible = isSelItem;
                        item.IsDuplicateDeleted = !isSelItem;
                        break;
                    case DuplicatesAction.SetVisibleAndReviewedForSelectionAndDeleteDuplicates:
                        item.IsDuplicateVisible = isSelItem;
                        item.IsReviewed = isSelItem;
                        item.IsDuplicateDeleted = !isSelItem;
                        break;
                }
            }
            updateUI();
        }

        private void applyAction(DuplicatesAction action)
        {
            switch (action)
            {
                case DuplicatesAction.ToggleVisible:
                    this.toggleVisible();
                    break;
                case DuplicatesAction.ToggleReviewed:
                    this.toggleReviewed();
                    break;
                case DuplicatesAction.ToggleDeleted:
                    this.toggleDeleted();
                    break;
                case DuplicatesAction.CutMedia:
                    this.cutDuplicate();
                    break;
                case DuplicatesAction.DeleteInvisibleDuplicates:
                    this.deleteInvisibleDuplicates();
                    break;
                case DuplicatesAction.SetVisibleAndReviewedForSelection:
                case DuplicatesAction.SetVisibleForSelectionAndDeleteDuplicates:
                case DuplicatesAction.SetVisibleAndReviewedForSelectionAndDeleteDuplicates:
                    applyFinishAction(action);
                    break;
                case DuplicatesAction.OpenFolder:
                    this.openFolder();
                    break;
            }
        }

        private void btnFinish_Click(object sender, RoutedEventArgs e)
        {
            // The flags are changed before validation. If onOK rejects or the user cancels, the
            // items keep the new flags and the dialog stays open.
            this.applyAction(DuplicatesAction.SetVisibleAndReviewedForSelectionAndDeleteDuplicates);
            onOK();
        }

        private void onOK()
        {
            // The dialog cannot close with no visible copy unless every copy is marked for
            // deletion.
            if (!viewModel.existVisibleItem() && !viewModel.areAllItemsDeleted())
            {
                string msg = GUIUtils.GetStringResource("Mo_DuplicatesDialog_ValidationMessage");
                MessageBox.Show(msg, this.Title, MessageBoxButton.OK);
                return;
            }

            int countDupToBeDeleted = viewModel.getMarkedToBeDeletedItemsCount();
            if (countDupToBeDeleted > 0)
            {
                string msg = GUIUtils.GetStringResource("Mo_DuplicatesDialog_AskDeleteDuplicates_Text");
                // The resource string takes the count as its {0} placeholder.
                msg = string.Format(msg, countDupToBeDeleted);
                MessageBoxResult result = MessageBox.Show(msg, this.Title, MessageBoxButton.OKCancel);
                if (result != MessageBoxResult.OK) return;
            }

            // This must come before DialogResult, because setting DialogResult closes the window
            // and Closing reads the flag.
            this.applyDuplicatesChangesOnClosing = true;
            this.DialogResult = true;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.onOK();
        }

        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        protected IntPtr getWndHandle()
        {
            WindowInteropHelper wih = new WindowInteropHelper(this);
            // The handle is valid here because the dialog is shown. It is passed to the cutter as
            // the owner window.
            return wih.Handle;
        }

        #endregion

        #region helper functions

        /// <summary>
        /// Application logic to enable or disable buttons and menu items.
        /// </summary>
        protected void updateUI()
        {
            IList items = this.duplicatesListUserCtrl.listView.SelectedItems;
            bool isSelEmpty = items.Count > 0;

            // With an empty selection all three helpers return true, so the menu items show as
            // checked.
            viewModel.AreAllSelectedFilesVisible = areAllFilesVisible(items);
            viewModel.AreAllSelectedFilesReviewed = areAllFilesReviewed(items);
            viewModel.AreAllSelectedFilesDeleted = areAllFilesDeleted(items);

            // Delete is enabled only when at least one item is selected.
            viewModel.IsToggleDeletedEnabled = isSelEmpty;

            bool ac_modeIsActiveForSelection;
            viewModel.IsCutEnabled = MoTabHolder.MoTabBusinessLogic.hasSelAudioCutterDuplicate(items, out ac_modeIsActiveForSelection);
            viewModel.IsSingleFileSelected = (items.Count == 1);
        }

        protected bool areAllFilesVisible(IList items)
        {
            foreach (UVItemViewModel item in items)
            {
                if (!item.IsDuplicateVisible) return false;
            }
            return true;
        }

        protected bool areAllFilesReviewed(IList items)
        {
            foreach (UVItemViewModel item in items)
            {
                if (!item.IsReviewed) return false;
            }
            return true;
        }

        protected bool areAllFilesDeleted(IList items)
        {
            foreach (UVItemViewModel item in items)
            {
                if (!item.IsDuplicateDeleted) return false;
            }
            return true;
        }

        #endregion
    }
}
