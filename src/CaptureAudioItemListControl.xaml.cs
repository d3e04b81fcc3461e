/*
 * Shows captured audio items in two list controls, a table view and a list view, and lets the user
 * select, delete, stop, save, join and retag them. A selection change in either list is copied
 * into the other. The table view's handler also registers this control as an activity and
 * processing listener on the selected items, so their state changes come back out as the
 * ItemActivityChanged routed event. In the table view, a first click only records what to do in
 * the late-single-click fields; the double-click timer's callback then either saves the row or
 * opens a field through SetItemEditMode, and SaveEditedItem writes the tags through the data
 * model. In the list view, edit requests go to an inplace-edit helper that is rebuilt on each
 * Enter. SetDataModel has to run before the handlers and actions, because they use dataModel
 * without a null check.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;
using System.Windows.Input;
using System.Collections;
using Capture;
using System.Collections.Generic;
using System.Windows.Media;
using BelsaTra.Utils;
using SolneTor;
using System.Timers;
using InplaceEditManager;

namespace CytaRo
{
    public partial class CaptureAudioItemListControl : UserControl, ICaptureAudioItemList, ActivityNotifier.IStateChangeListener
    {
        // ReSharper disable once MemberCanBePrivate.Global
        public static readonly RoutedEvent ItemSelectionChangedEvent = EventManager.RegisterRoutedEvent("ItemSelectionChangedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CaptureAudioItemListControl));

        // ReSharper disable once MemberCanBePrivate.Global
        public event RoutedEventHandler ItemSelectionChanged
        {
            add { AddHandler(ItemSelectionChangedEvent, value); }
            remove { RemoveHandler(ItemSelectionChangedEvent, value); }
        }

        /// <summary>
        /// Direct routing means only handlers attached to this control through ItemSelectionChanged
        /// receive the event, with the given sender as its source.
        /// </summary>
        private void Raise_ItemSelectionChanged(object sender)
        {
            RoutedEventArgs args = new RoutedEventArgs(ItemSelectionChangedEvent, sender);
            RaiseEvent(args);
        }
        //============================================================================

        // ReSharper disable once MemberCanBePrivate.Global
        public static readonly RoutedEvent ItemActivityChangedEvent = EventManager.RegisterRoutedEvent("ItemActivityChangedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CaptureAudioItemListControl));

        // ReSharper disable once MemberCanBePrivate.Global
        public event RoutedEventHandler ItemActivityChanged
        {
            add { AddHandler(ItemActivityChangedEvent, value); }
            remove { RemoveHandler(ItemActivityChangedEvent, value); }
        }

        /// <summary>
        /// Called by both listener callbacks, so handlers cannot tell an activity change from a
        /// processing-state change.
        /// </summary>
        private void Raise_ItemActivityChanged(object sender)
        {
            RoutedEventArgs args = new RoutedEventArgs(ItemActivityChangedEvent, sender);
            RaiseEvent(args);
        }
        //============================================================================


        private Capture.ICaptureDataModel dataModel = null;
        /// <summary>
        /// Each play-list wrapper is bound to one list. SetDataModel gives the list-box command
        /// menu plListView and the list-view command menu plTableView.
        /// </summary>
        private PlayListForListBoxImpl plListView = null;
        private PlayListForListBoxImpl plTableView = null;
        /// <summary>
        /// The single table-view row whose tags are being edited, or null. SetItemEditMode saves it
        /// before switching to another row, and SaveEditedItem and CancelEditedItem set it back to
        /// null.
        /// </summary>
        private ListViewItem editingItem = null;

        /// <summary>
        /// The interval is the system double-click time. A first click starts the timer and a
        /// second click within that time stops it, so the deferred single-click action runs only
        /// when no double click follows.
        /// </summary>
        private System.Timers.Timer waitForSecondClick = new System.Timers.Timer((double)System.Windows.Forms.SystemInformation.DoubleClickTime);
        /// <summary>
        /// These four fields are written by the mouse-down handler and read by the timer callback.
        /// A null item means there is nothing to do, and the save flag takes precedence over
        /// opening a field.
        /// </summary>
        private EditTags tagsForLateSingleClick = EditTags.TrackNoEdit;
        private bool editModeforLateSingleClick = false;
        private bool saveItemLateSingleClick = false;
        private ListViewItem itemForLateSingleClick = null;

        // Inplace Edit 
        private CaptureAudioListBoxControlInplaceEditBussinesLogic listBoxControlInplaceEditBussinesLogic = null;
        /// <summary>
        /// Non-null only while an inplace edit is active in the list view. It is cleared on Leave,
        /// on Cancel, and when Enter fails.
        /// </summary>
        private CaptureAudioListBoxControlInplaceEdit listBoxControlInplaceEdit = null;
        /// <summary>
        /// One shared tag-edit control that is moved between the placeholders of list-view items
        /// and created on demand.
        /// </summary>
        private CaptureAudioInplaceTagsEditCtrl EditableTrackInfo = null;

        public CaptureAudioItemListControl()
        {
            InitializeComponent();

            // The list is positional, with one entry per table column in display order. The last
            // two columns get null instead of a field path.
            List<string> sortFields = new List<string>();
            sortFields.Add("CoreItem.Tags.TrackNumber");     // Nummer
            sortFields.Add("CoreItem.Tags.Title");     // Titel
            sortFields.Add("CoreItem.Tags.Artist");     // Interpret
            sortFields.Add("CoreItem.ComparableSizeInfo");     // Größe
            sortFields.Add("CoreItem.Tags.Album");     // Album
            sortFields.Add("CoreItem.Domain");         // Quelle
            sortFields.Add("CoreItem.RecTime");        // Aufnahme am
            sortFields.Add(null);    // Fortschritt
            sortFields.Add(null);      // Ende

            listCapturedItems_TableView.SetSortFieldsForColumns(sortFields);

            // Without AutoReset the timer fires once per Start. Elapsed is raised on a thread-pool
            // thread, which is why the callback hands its work to the UI dispatcher.
            waitForSecondClick.AutoReset = false;
            waitForSecondClick.Elapsed += new ElapsedEventHandler(OnWaitForSecondClickTimerCallback);

            // Mouse-driven edit requests from the list view reach inplaceEdit_EditItemModeChanged
            // through this subscription.
            listCapturedItems_ListView.ListBoxEditItemFeature.EditItemMode += new InplaceEditManager.ListBoxEditItemFeature.ListBoxEditItemModeEventHandler(listCapturedItems_ListView_EditItemModeChanged);            
        }

        /// <summary>
        /// Both play lists share the model passed in. Calling this again replaces the wrappers and
        /// rebinds DataContext and both command menus.
        /// </summary>
        public void SetDataModel(Capture.ICaptureDataModel model)
        {
            dataModel = model;
            plTableView = new PlayListForListBoxImpl("CAPTURE AUDIO", "MultiSelectionItemDisplayData_Summary_CaptureAudio", listCapturedItems_TableView, dataModel);
            plListView = new PlayListForListBoxImpl("CAPTURE AUDIO", "MultiSelectionItemDisplayData_Summary_CaptureAudio", listCapturedItems_ListView, dataModel);

            DataContext = dataModel.AudioDataModel;

            commandMenuCaptureAudioListBox.CaptureDataModel = dataModel;
            commandMenuCaptureAudioListBox.PlayList = plListView;

            commandMenuCaptureAudioListView.CaptureDataModel = dataModel;
            commandMenuCaptureAudioListView.PlayList = plTableView;
        }

        /// <summary>
        /// Opens tag editing for the given item in whichever view is active. If the item has no
        /// generated container, the table-view path gets null and SetItemEditMode returns without
        /// doing anything.
        /// </summary>
        public void TagItem(Capture.CapturedItem capturedItem)
        {
            if (capturedItem == null)
                return;

            if (IsTableView)
            {
                SetItemEditMode(ListCapturedItems.ItemContainerGenerator.ContainerFromItem(capturedItem) as ListViewItem, EditTags.TrackNoEdit, true);
            }
            else
            {
                // The event arguments are built by hand so that the list view takes the same Enter
                // path as a real edit request.
                InplaceEditManager.ListBoxEditItemModeEventArgs e = new InplaceEditManager.ListBoxEditItemModeEventArgs(ListBoxEditItemFeature.ListBoxEditItemModeEvent,
                                                                                                                listCapturedItems_ListView);
                e.ClickItem = ListCapturedItems.ItemContainerGenerator.ContainerFromItem(capturedItem) as ListBoxItem;

                // The field chosen depends on the artist tag. For example, an item with artist
                // "Band" opens the Artist field, and one with a null artist opens Title.
                e.ItemName = !String.IsNullOrEmpty(capturedItem.CoreItem.Tags.Artist) ? "Artist" : "Title";
                e.ClickPosition = new System.Windows.Point(0, 0);
                e.EventAction = InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.Enter;

                inplaceEdit_EditItemModeChanged(e);
            }
        }

        /// <summary>
        /// Only items selected in the table view call back here, because listeners are added and
        /// removed in that view's selection handler.
        /// </summary>
        public void OnActivityStateChanged()
        {
            Raise_ItemActivityChanged(this);
        }

        public void OnProcessingStateChanged()
        {
            Raise_ItemActivityChanged(this);
        }

        //============================================================================
        private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting all text on focus means typing replaces the old value instead of appending
            // to it.
            WPFTextBox tb = sender as WPFTextBox;
            if (tb != null)
                tb.SelectAll();
        }

        /// <summary>
        /// Changing the table-view selection ends any open edit, so the row is saved before the
        /// event is raised. Otherwise its edit flags would stay set after the selection moves away.
        /// </summary>
        private void listCapturedItems_TableView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (editingItem != null)
            {
                SaveEditedItem(editingItem);
                editingItem = null;
            }
            // handling the current selected item
            Raise_ItemSelectionChanged(this);

            // handling multi select
            SelectItems(listCapturedItems_ListView, e.AddedItems, e.RemovedItems);

            // Listeners are added for newly selected items and removed for deselected ones, so the
            // control only hears from items that are currently selected in the table view.
            foreach (CapturedItem ci in e.AddedItems)
            {
                ci.TormeraItem.AddActivityChangeListener(this);
                ci.TormeraItem.AddProcessingStateChangeListener(this);
            }
            foreach (CapturedItem ci in e.RemovedItems)
            {
                ci.TormeraItem.RemoveActivityChangeListener(this);
                ci.TormeraItem.RemoveProcessingStateChangeListener(this);
            }
        }

        /// <summary>
        /// Mirroring into the table view matters here. When the mirror newly selects an item there,
        /// that view raises its own SelectionChanged, which registers the listeners.
        /// </summary>
        private void listCapturedItems_ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // handling the current selected item
            Raise_ItemSelectionChanged(this);

            // handling multi select
            SelectItems(listCapturedItems_TableView, e.AddedItems, e.RemovedItems);
        }


        //-------------------------------------------------------------------------------
        private void listCapturedItems_TableView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // On a double click the timer is stopped, so any single-click action from the first
            // click is dropped. While a recording is active, the click is marked handled so no
            // further double-click handling runs.
            if (e.ClickCount == 2)
            {
                waitForSecondClick.Stop();

                // Don't allow editing, if we are currently still recording
                ICaptureAudioDataModel audioDataModel = dataModel.AudioDataModel;
                if (audioDataModel.SoundRecording.IsActive)    // Don't allow editing, when we are recording
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                // The deferred state is reset on each first click so that a decision from an
                // earlier click cannot run.
                itemForLateSingleClick = null;
                tagsForLateSingleClick = EditTags.TrackNoEdit;
                editModeforLateSingleClick = false;
                saveItemLateSingleClick = false;

                // The timer starts before anything is decided. If no branch below sets
                // itemForLateSingleClick, the callback does nothing.
                waitForSecondClick.Start();

                ListViewItem lvItem = FindParentItem(e.OriginalSource as DependencyObject);
                // A field can only be opened by clicking the row that is already selected. A click
                // on another row just selects it, and any open edit is scheduled for saving in the
                // else branch.
                if (lvItem != null && lvItem.Content as CapturedItem == SelectedItem)
                {
                    EditableTextBlockNames res;
                    string name = string.Empty;
                    FrameworkElement fe = e.OriginalSource as FrameworkElement;
                    EditTags tag;

                    // Enter Editmode 
                    try
                    {
                        // If the clicked element is not a FrameworkElement, or its name is not an
                        // EditableTextBlockNames member, an exception is thrown and handled by the
                        // catch below.
                        name = fe.Name;
                        res = (EditableTextBlockNames)Enum.Parse(typeof(EditableTextBlockNames), name);
                    }
                    catch (Exception)
                    {
                        // This is the fallback for clicks that did not hit an editable text block.
                        // If the click landed inside a TextBox named after an EditTags member,
                        // meaning an open edit box, the handler returns without action so the box
                        // keeps the click. If parsing fails, the click was outside any box and the
                        // open edit is saved when the timer fires.
                        string tagStr = BelsaTra.Utils.GUIUtils.FindAncestor<TextBox>(fe)?.Name ?? "";
                        try
                        {
                            var ttt = (EditTags)Enum.Parse(typeof(EditTags), tagStr);
                        }
                        catch (Exception)
                        {
                            // clicking outside any textBox -> save
                            if (editingItem != null)
                            {
                                saveItemLateSingleClick = true;
                                itemForLateSingleClick = editingItem;
                                // Marking the click handled stops other handlers from acting on a
                                // click that only closes the edit.
                                e.Handled = true;
                            }
                            return;
                        }
                        return;
                    }

                    // Maps the clicked text block to the field to open. For example, clicking the
                    // block named trackArtist stores ArtistEdit, and the timer opens that field
                    // unless a double click arrives first.
                    switch (res)
                    {
                        case EditableTextBlockNames.trackNo: tag = EditTags.TrackNoEdit; break;
                        case EditableTextBlockNames.trackTitle: tag = EditTags.TitleEdit; break;
                        case EditableTextBlockNames.trackArtist: tag = EditTags.ArtistEdit; break;
                        case EditableTextBlockNames.trackAlbum: tag = EditTags.AlbumEdit; break;
                        default: return;
                    }

                    itemForLateSingleClick = lvItem;
                    tagsForLateSingleClick = tag;
                    editModeforLateSingleClick = true;

                    e.Handled = true;
                }
                else
                {
                    // Clicking another row while editing schedules a save. The click is left
                    // unhandled so the selection still changes.
                    if (editingItem != null)
                    {
                        saveItemLateSingleClick = true;
                        itemForLateSingleClick = editingItem;
                    }
                }
            }
        }


        /// <summary>
        /// The lambda reads the four fields when it runs on the dispatcher, not when the timer
        /// fired. A click handled in between therefore changes what it does.
        /// </summary>
        private void OnWaitForSecondClickTimerCallback(object obj, ElapsedEventArgs e)
        {
            if (itemForLateSingleClick != null)
            {
                Action editAction = new Action(() =>
                {
                    if (saveItemLateSingleClick)
                        SaveEditedItem(itemForLateSingleClick);
                    else
                        SetItemEditMode(itemForLateSingleClick, tagsForLateSingleClick, editModeforLateSingleClick);
                });
                UIDispatcher.BeginInvoke(editAction);
            }
        }

        /// <summary>
        /// Handles four groups of keys. Delete removes items, asking first unless Shift is held. F2
        /// opens the Title field of the row under focus. Escape reverts the open edit. Return and
        /// Tab are passed to handleKey when they come from an edit box. The checks are not
        /// exclusive, so the edit-box check below still runs after the other keys.
        /// </summary>
        private void listCapturedItems_TableView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                // Workaround: press Shift + Del -> no asking question dialog box
                bool flag01 = true;
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                {
                    flag01 = false;
                }
                // This handler always passes true.
                bool deleteFromMop = true;
                if (flag01)
                    AskDeleteSelectedItems(deleteFromMop);
                else
                    DeleteSelectedItems(deleteFromMop);
            }

            ListViewItem lvItem = null;
            if (e.Key == Key.F2)
            {
                lvItem = FindParentItem(e.OriginalSource as DependencyObject);
                SetItemEditMode(lvItem, EditTags.TitleEdit, true);
            }

            if (e.Key == Key.Escape && editingItem != null)
            {
                CancelEditedItem(editingItem);
            }

            // Only keys from an element named after an EditTags member, which are the edit boxes,
            // go on to handleKey.
            EditTags tag;
            try
            {
                string name = (e.OriginalSource as FrameworkElement).Name;
                tag = (EditTags)Enum.Parse(typeof(EditTags), name);
            }
            catch (Exception)
            {
                return;
            }
            lvItem = FindParentItem(e.OriginalSource as DependencyObject);
            handleKey(lvItem, e, tag);
        }

        /// <summary>
        /// Walks up the visual tree and stops at either a row container or the active list itself.
        /// When it reaches the list first, the cast returns null, so a click on the list background
        /// yields no row.
        /// </summary>
        private ListViewItem FindParentItem(DependencyObject current)
        {
            return BelsaTra.Utils.GUIUtils.FindVisualAncestor(current, d => d == ListCapturedItems || d is ListViewItem) as ListViewItem;
        }

        /// <summary>
        /// Return closes the field and saves the row. Tab closes the field and opens the
        /// neighbouring field by EditTags arithmetic, so it depends on the enum's declared numeric
        /// order. The MoveEdit values then carry the edit across rows inside SetItemEditMode.
        /// </summary>
        private void handleKey(ListViewItem lvItem, KeyEventArgs e, EditTags tag)
        {
            if (lvItem == null)
                return;

            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                SetItemEditMode(lvItem, tag, false);
                SaveEditedItem(lvItem);
                e.Handled = true;
            }
            if (e.Key == Key.Tab)
            {
                // The current field is closed before the next one opens. SetItemEditMode clears
                // all flags anyway, but this also runs for the same row.
                SetItemEditMode(lvItem, tag, false);
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                {
                    // For example, if tag has value 2, then tag - 1 is 1, so the target becomes
                    // value 0 instead. Shift+Tab therefore never lands on value 1.
                    if ((int)tag - 1 == 1)                // skip EditTags.MoveEditToPreviousItem
	                    SetItemEditMode(lvItem, (EditTags)((int)tag - 2), true);
                    else
                        SetItemEditMode(lvItem, (EditTags)((int)tag - 1), true);
                }
                else
                {
                    SetItemEditMode(lvItem, (EditTags)((int)tag + 1), true);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens (value true) or closes (value false) one tag field of a table row. When the row
        /// differs from editingItem, the old row is saved, and the new row's tags are backed up so
        /// Escape or a failed write can restore them. All four flags are cleared before one is set,
        /// which keeps at most one field open. The MoveEdit cases save the row and call this method
        /// again on the neighbouring row. Because saving nulls editingItem, that call backs up the
        /// neighbour's tags.
        /// </summary>
        private void SetItemEditMode(ListViewItem lvi, EditTags tag, bool value)
        {
            if (lvi == null)
                return;

            if (lvi != editingItem)
            {
                if (editingItem != null)
                    SaveEditedItem(editingItem);

                editingItem = lvi;
                CapturedItem ci = lvi.Content as CapturedItem;
                ci.BackupTags();
            }

            // ensure that only one item is in edit mode
            if (lvi == editingItem)
            {
                CapturedItem ci = lvi.Content as CapturedItem;
                ci.IsTrackNumberEditMode = false;
                ci.IsTitleEditMode = false;
                ci.IsArtistEditMode = false;
                ci.IsAlbumEditMode = false;
            }

            switch (tag)
            {
                case EditTags.MoveEditToPreviousItem:
                    {
                        SaveEditedItem(lvi);

                        // try to move edit to previous track
                        int index = listCapturedItems_TableView.ItemContainerGenerator.IndexFromContainer(lvi);
                        index--;
                        if (index >= 0)
                        {
                            ListViewItem lviNext = (ListViewItem)listCapturedItems_TableView.ItemContainerGenerator.ContainerFromIndex(index);
                            listCapturedItems_TableView.SelectedItem = lviNext.Content as CapturedItem;
                            SetItemEditMode(lviNext, EditTags.AlbumEdit, true);
                        }
                    }
                    break;
                case EditTags.TrackNoEdit:
                    {
                        CapturedItem ci = lvi.Content as CapturedItem;
                        ci.IsTrackNumberEditMode = value;
                        if (value)
                        {
                            // The text box is looked up by an element name equal to the tag's enum
                            // name. For example, TitleEdit searches for an element named
                            // "TitleEdit" inside the row.
                            TextBox tb = null;
                            FindEditTextBoxFromItem(lvi, tag, ref tb);
                            if (tb != null)
                            {
                                tb.Focus();
                            }
                        }
                    }
                    break;
                case EditTags.TitleEdit:
                    {
                        CapturedItem ci = lvi.Content as CapturedItem;
                        ci.IsTitleEditMode = value;
                        if (value)
                        {
                            TextBox tb = null;
                            FindEditTextBoxFromItem(lvi, tag, ref tb);
                            if (tb != null)
                            {
                                tb.Focus();
                            }
                        }
                    }
                    break;
                case EditTags.ArtistEdit:
                    {
                        CapturedItem ci = lvi.Content as CapturedItem;
                        ci.IsArtistEditMode = value;
                        if (value)
                        {
                            TextBox tb = null;
                            FindEditTextBoxFromItem(lvi, tag, ref tb);
                            if (tb != null)
                            {
                                tb.Focus();
                            }
                        }
                    }
                    break;
                case EditTags.AlbumEdit:
                    {
                        CapturedItem ci = lvi.Content as CapturedItem;
                        ci.IsAlbumEditMode = value;
                        if (value)
                        {
                            TextBox tb = null;
                            FindEditTextBoxFromItem(lvi, tag, ref tb);
                            if (tb != null)
                            {
                                tb.Focus();
                            }
                        }
                    }
                    break;
                case EditTags.MoveEditToNextItem:
                    {
                        SaveEditedItem(lvi);

                        // try to move edit to next track
                        int index = listCapturedItems_TableView.ItemContainerGenerator.IndexFromContainer(lvi);
                        index++;
                        // At the last row the index reaches Items.Count, so editing simply ends
                        // after the save.
                        if (index < listCapturedItems_TableView.Items.Count)
                        {
                            ListViewItem lviNext = (ListViewItem)listCapturedItems_TableView.ItemContainerGenerator.ContainerFromIndex(index);
                            listCapturedItems_TableView.SelectedItem = lviNext.Content as CapturedItem;
                            SetItemEditMode(lviNext, EditTags.TitleEdit, true);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A depth-first search of the visual tree for the first element named after the tag. If
        /// that element is not a TextBox, tb stays null and only the loop at that level stops, so
        /// the search carries on in the parent levels.
        /// </summary>
        private void FindEditTextBoxFromItem(DependencyObject item, EditTags tag, ref TextBox tb)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(item); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(item, i);
                FrameworkElement fe = child as FrameworkElement;
                if (fe != null && fe.Name == tag.ToString())
                {
                    tb = child as TextBox;
                    return;
                }

                if (tb == null)
                    FindEditTextBoxFromItem(child, tag, ref tb);
            }
        }

        /// <summary>
        /// LostFocus bubbles up from the edit boxes. Saving waits until keyboard focus has left the
        /// whole list, so moving between boxes in the list does not save.
        /// </summary>
        private void listCapturedItems_TableView_LostFocus(object sender, RoutedEventArgs e)
        {
            if (editingItem != null)
            {
                ListView lvi = sender as ListView;
                if (lvi != null && !lvi.IsKeyboardFocusWithin)
                    SaveEditedItem(editingItem);
            }
        }

        /// <summary>
        /// Always clears editingItem and all edit flags. An item with no changes returns true
        /// without writing anything. Otherwise it writes the current tags through the data model.
        /// On failure it shows an error, restores the backed-up tags and returns false. On success
        /// it reports a RenameItem incident listing only the fields that changed.
        /// </summary>
        private bool SaveEditedItem(ListViewItem lvItem)
        {
            CapturedItem ci = lvItem.Content as CapturedItem;
            editingItem = null;
            if (ci == null)
                return true;

            ci.IsTrackNumberEditMode = false;
            ci.IsTitleEditMode = false;
            ci.IsArtistEditMode = false;
            ci.IsAlbumEditMode = false;

            if (!ci.HasDirtyTags())
                return true;

            TagsInformation tagsInfo = new TagsInformation();
            tagsInfo.Artist = ci.CoreItem.Tags.Artist;
            tagsInfo.Title = ci.CoreItem.Tags.Title;
            tagsInfo.Album = ci.CoreItem.Tags.Album;
            tagsInfo.TrackNumber = ci.CoreItem.Tags.TrackNumber;

            Dictionary<string, string> kvList = new Dictionary<string, string>();
            // string.Compare is case-sensitive and treats two nulls as equal. A null compared with
            // a non-null value counts as a change.
            if (string.Compare(tagsInfo.Artist, ci.BackupArtist) != 0)
                kvList.Add("tag_artist", tagsInfo.Artist);

            if (string.Compare(tagsInfo.Title, ci.BackupTitle) != 0)
                kvList.Add("tag_title", tagsInfo.Title);

            if (string.Compare(tagsInfo.Album, ci.BackupAlbum) != 0)
                kvList.Add("tag_album", tagsInfo.Album);

            // If the backup track number does not parse, TryParse leaves 0. For example, a backup
            // of "07" parses to 7, so a current value of 7 adds no entry.
            int trackNumber = 0;
            Int32.TryParse(ci.BackupTrackNumber, out trackNumber);
            if (tagsInfo.TrackNumber != trackNumber)
                kvList.Add("tag_trackNumber", tagsInfo.TrackNumber.ToString());

            if (!dataModel.SetItemTags(ci, tagsInfo))
            {
                string caption = BelsaTra.Utils.GUIUtils.GetStringResource("IDS_CAPTURE_AN_ErrorWritingTags_Title");
                string text = String.Format(BelsaTra.Utils.GUIUtils.GetStringResource("IDS_CAPTURE_AN_ErrorWritingTags"),
                                                       System.Windows.Application.Current.MainWindow.Title);
                // The backup from SetItemEditMode is restored so the row shows the tags that are
                // still stored.
                MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                ci.RestoreTags();
                return false;
            }

            TormeraComponents.UserDataEvents.SaveAudio_Incident(TormeraComponents.UserDataEvents.SaveAudioIncidentType.RenameItem,
                                                                ci.CoreItem.MetaWebId, ci.CoreItem.SessionId, kvList);
            return true;
        }

        /// <summary>
        /// Closes every field of the row and puts back the tags backed up when editing began on it.
        /// </summary>
        private void CancelEditedItem(ListViewItem lvItem)
        {
            CapturedItem ci = lvItem.Content as CapturedItem;
            ci.IsTrackNumberEditMode = false;
            ci.IsTitleEditMode = false;
            ci.IsArtistEditMode = false;
            ci.IsAlbumEditMode = false;
            ci.RestoreTags();

            editingItem = null;
        }

        /// <summary>
        /// A list-view double click is passed to the table view as a synthetic MouseDoubleClick and
        /// marked handled here. While a recording is active the click is left alone instead.
        /// </summary>
        void listCapturedItems_ListView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                // Don't allow editing, if we are currently still recording
                ICaptureAudioDataModel audioDataModel = dataModel.AudioDataModel;
                if (audioDataModel.SoundRecording.IsActive)    // Don't allow editing, when we are recording
                {
                    return;
                }

                var eventArg = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left)
                {
                    RoutedEvent = MouseDoubleClickEvent
                };
                listCapturedItems_TableView.RaiseEvent(eventArg);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The same Delete and Shift+Delete behaviour as the table view, but the list view has no
        /// key handling for editing here.
        /// </summary>
        void listCapturedItems_ListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                // Workaround: press Shift + Del -> no asking question dialog box
                bool flag01 = true;
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                {
                    flag01 = false;
                }
                bool deleteFromMop = true;
                if (flag01)
                    AskDeleteSelectedItems(deleteFromMop);
                else
                    DeleteSelectedItems(deleteFromMop);
            }

        }

        void listCapturedItems_ListView_EditItemModeChanged(object sender, InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            inplaceEdit_EditItemModeChanged(e);
        }

        /// <summary>
        /// Sends a Leave once focus has left the whole list box, which saves and closes any active
        /// inplace edit.
        /// </summary>
        private void listCapturedItems_ListView_LostFocus(object sender, RoutedEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (lb != null && !lb.IsKeyboardFocusWithin)
            {
                InplaceEditManager.ListBoxEditItemModeEventArgs evt = new InplaceEditManager.ListBoxEditItemModeEventArgs(ListBoxEditItemFeature.ListBoxEditItemModeEvent,
                                                                                                                listCapturedItems_ListView);
                evt.EventAction = InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.Leave;
                inplaceEdit_EditItemModeChanged(evt);
            }
        }

        /// <summary>
        /// Leave saves and Cancel discards. Both then drop the helper so that the next Enter builds
        /// a new one.
        /// </summary>
        protected void inplaceEdit_EditItemModeChanged(InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            switch (e.EventAction)
            {
                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.Enter:
                    inplaceEdit_EnterEditMode(e);
                    break;
                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.Leave:
                    if (listBoxControlInplaceEdit != null)
                    {
                        listBoxControlInplaceEdit.SaveAndExit();
                        listBoxControlInplaceEdit = null;
                    }
                    break;
                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.Cancel:
                    if (listBoxControlInplaceEdit != null)
                    {
                        listBoxControlInplaceEdit.Cancel();
                        listBoxControlInplaceEdit = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// A repeat request for the item already being edited is ignored. Any other request builds
        /// a new logic-and-editor pair. If Enter fails, both are cleared so later Leave or Cancel
        /// events do nothing.
        /// </summary>
        protected void inplaceEdit_EnterEditMode(InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            if (listBoxControlInplaceEdit != null && listBoxControlInplaceEdit.IsAlreadyInEditMode(e.ClickItem))
                return;

            listBoxControlInplaceEditBussinesLogic = new CaptureAudioListBoxControlInplaceEditBussinesLogic(e.ListBoxWithEditableItems, dataModel);
            listBoxControlInplaceEdit = new CaptureAudioListBoxControlInplaceEdit(e.ListBoxWithEditableItems, listBoxControlInplaceEditBussinesLogic);

            if (!listBoxControlInplaceEdit.Enter(e))
            {
                listBoxControlInplaceEditBussinesLogic = null;
                listBoxControlInplaceEdit = null;
            }
        }

        /// <summary>
        /// Moves the single shared tag editor into whichever placeholder becomes visible, but only
        /// when its item is in edit mode. The editor is removed from its previous StackPanel first,
        /// because a WPF element can have only one parent. When the placeholder holding it is
        /// hidden, the editor is dropped and recreated on the next show.
        /// </summary>
        private void EditableTrackInfoPlaceholder_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            StackPanel child = sender as StackPanel;
            if (child != null && child.Name == "EditableTrackInfoPlaceholder")
            {
                if (child.Visibility == Visibility.Visible)
                {
                    CapturedItem capturedItem = GetCapturedItem(sender);
                    if (EditableTrackInfo == null)
                    {
                        EditableTrackInfo = new CaptureAudioInplaceTagsEditCtrl();
                    }

                    EditableTrackInfo.DataContext = (capturedItem != null) ? capturedItem.EditableItem
                                                                           : null;
                    if (capturedItem != null && capturedItem.IsEditItemMode)
                    {
                        if (!child.Children.Contains(EditableTrackInfo))
                        {
                            if (EditableTrackInfo.Parent != null)
                            {
                                (EditableTrackInfo.Parent as StackPanel).Children.Remove(EditableTrackInfo);
                            }
                            child.Children.Add(EditableTrackInfo);
                        }
                    }
                }
                else if (EditableTrackInfo != null && child.Children.Contains(EditableTrackInfo))
                {
                    child.Children.Remove(EditableTrackInfo);
                    EditableTrackInfo = null;
                }
            }
        }

        /// <summary>
        /// Returns the data item of the nearest WPFListBoxItem ancestor, or null when the element
        /// is not inside one.
        /// </summary>
        private CapturedItem GetCapturedItem(object sender)
        {
            WPFListBoxItem clickedItem = GUIUtils.FindVisualAncestorByType<WPFListBoxItem>(sender as DependencyObject);
            if (clickedItem != null)
            {
                CapturedItem ci = clickedItem.DataContext as CapturedItem;
                return ci;
            }
            return null;
        }

        /// <summary>
        /// True only when the element sits in a list item whose CapturedItem is in edit mode.
        /// </summary>
        private bool IsItemEditable(object sender)
        {
            CapturedItem ci = GetCapturedItem(sender);
            return ci != null && ci.IsEditItemMode;
        }


        //============================================================================
        bool IsTableView
        {
            // Without a data model this reports the table view, so ListCapturedItems falls back to
            // the table list before SetDataModel.
            get
            {
                if (dataModel != null)
                    return dataModel.AudioDataModel.Config.ShowItemsInTableView;
                return true;
            }
        }

        ListBox ListCapturedItems
        {
            get
            {
                if (IsTableView)
                    return listCapturedItems_TableView;

                return listCapturedItems_ListView;
            }
        }

        //============================================================================
        public List<CapturedItem> SelectedItems
        {
            // Each read builds a new snapshot of the active list's selection. Callers can hold the
            // result while the selection changes.
            get
            {
                List<CapturedItem> items = new List<CapturedItem>();
                IList selItems = ListCapturedItems.SelectedItems;
                foreach (CapturedItem item in selItems)
                {
                    items.Add(item);
                }

                return items;
            }
        }

        public CapturedItem SelectedItem
        {
            get { return ListCapturedItems.SelectedItem as CapturedItem; }
        }

        /// <summary>
        /// Builds the whole snapshot just to count it.
        /// </summary>
        public bool HasSelectedItems()
        {
            return SelectedItems.Count > 0;
        }

        public bool HasItems()
        {
            return ListCapturedItems.Items.Count > 0;
        }

        /// <summary>
        /// Returns true when the user declines or when deletion succeeds. It returns false only
        /// when deletion fails with deleteFromMop set, after showing a warning. A failure without
        /// that flag returns true silently.
        /// </summary>
        public bool AskDeleteSelectedItems(bool deleteFromMop)
        {
            bool retVal = true;

            List<CapturedItem> selectedItems = SelectedItems;
            int itemCount = selectedItems.Count;

            // ask whether the items should really be deleted
            if (dataModel.AskDeleteFilesDlg(itemCount))
                if (!DeleteSelectedItems(deleteFromMop))
                    if (deleteFromMop)  // Otherwise it is normal that they can't be removed, MOP
                    {
                        string infoText = BelsaTra.Utils.GUIUtils.GetStringResource("CaptureAudio_SomeItemsCouldNotBeRemoved");
                        MessageBox.Show(System.Windows.Application.Current.MainWindow, infoText,
                            System.Windows.Application.Current.MainWindow.Title,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);

                        retVal = false;
                    }

            return retVal;
        }

        /// <summary>
        /// With nothing selected, returns true without calling the model. Otherwise the selection
        /// is cleared after the delete, whether or not it succeeded.
        /// </summary>
        public bool DeleteSelectedItems(bool deleteFromMop)
        {
            bool retVal = true;
            List<CapturedItem> selectedItems = SelectedItems;
            if (selectedItems.Count > 0)
            {
                retVal = dataModel.DeleteItems(false, selectedItems, deleteFromMop);
                ListCapturedItems.SelectedIndex = -1;
            }

            return retVal;
        }

        /// <summary>
        /// True only when the model reports every selected item as downloading and none of them is
        /// sound-card captured.
        /// </summary>
        public bool CanStopSelectedItems()
        {
            bool retVal = false;

            List<CapturedItem> selectedItems = SelectedItems;
            if (selectedItems.Count >= 0) // make check if at least one of the selected items is able to be stopped
            {
                if (dataModel.AreAllItemsDownloading(selectedItems))
                {
                    retVal = true;
                    foreach (CapturedItem item in selectedItems)
                    {
                        if (item.CoreItem.IsSoundcardCaptured)
                        {
                            retVal = false;
                            break;
                        }
                    }
                }
                else
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// False when the model reports every selected item as downloading. Otherwise true as soon
        /// as one item allows saving. An empty selection that is not reported as all downloading
        /// yields false.
        /// </summary>
        public bool CanSaveSelectedItems()
        {
            bool retVal = false;

            List<CapturedItem> selectedItems = SelectedItems;
            if (selectedItems.Count >= 0) // make check if at least one of the selected items is able to be stopped
            {
                if (dataModel.AreAllItemsDownloading(selectedItems))
                {
                    retVal = false;
                }
                else
                {
                    foreach (CapturedItem item in selectedItems)
                    {
                        if (item.isActionAllowed(CapturedItemAction.ActionSave))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Stopping, saving and joining each act on a fresh snapshot of the active view's
        /// selection.
        /// </summary>
        public void SaveSelectedItems()
        {
            dataModel.SaveItems(SelectedItems);
        }

        public void StopSelectedItems()
        {
            dataModel.StopItems(SelectedItems);
        }

        public void JoinSelectedItems()
        {
            List<CapturedItem> items = SelectedItems;
            dataModel.AudioDataModel.JoinItems(items);
        }

        //============================================================================
        private void SelectItems(ListBox listBox, IList addedItems, IList removedItems)
        {
            // Applies one list's selection delta to the other list: additions first, then
            // removals.
            foreach (CapturedItem ci in addedItems)
            {
                listBox.SelectedItems.Add(ci);
            }

            foreach (CapturedItem ci in removedItems)
            {
                listBox.SelectedItems.Remove(ci);
            }
        }
    }
}
