/*
 * Shows captured audio items in one of two list controls, a GridView-based table view and a plain
 * list view. Both are bound to one grouped collection view over the downloading queue's merged
 * collection, and the data model's ShowItemsInTableView flag decides which one ListCapturedItems
 * returns. Setup runs once, on the first DataContext that is a CaptureAudioBaseViewModel; it
 * stores the data model, then builds the lists and the command menus. Tag editing works
 * differently in each view: the table view toggles per-field edit flags on CapturedItem, driven by
 * a double-click timer and key handling, while the list view delegates to an in-place edit session
 * object. The control also handles column sorting, deletion, queue start and pause, scrolling
 * through MergedCollectionHandler, and drag-and-drop reordering of queued items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using BelsaTra.RSControls;

using BelsaTra.Utils;

using TormeraBaseInterfaces;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using static TormeraComponents.UserDataEvents;
using SolneTor;

using CytaRo.MediaManager;

using Capture;
using SolneTor.ImproveLogicLayer;
using CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue;
using CytaRo.TabCapture.Shared.View;
using CytaRo.TabCapture.Common;
using System.Windows.Documents;
using CytaRo.TabCapture.Audio.Model;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo.TabCapture.Audio.View
{
    public partial class CaptureAudioItemListControl : UserControl, SolneTor.ActivityNotifier.IStateChangeListener
    {
        /// <summary>
        /// Registered with a default of false. The CLR wrapper below only forwards to GetValue and
        /// SetValue, so XAML bindings and styles that set this property never go through the
        /// setter.
        /// </summary>
        public static readonly DependencyProperty IsLimitedViewProperty = DependencyProperty.Register("IsLimitedView", typeof(bool), typeof(CaptureAudioItemListControl), new UIPropertyMetadata(false));
        private ICaptureDataModel captureDataModel;
        /// <summary>
        /// Sort property paths, looked up by the index of the clicked GridView column. A null entry
        /// makes that column unsortable, because GetSortFieldName then returns null and the header
        /// click is ignored.
        /// </summary>
        private List<string> sortColumns = new List<string>();
        /// <summary>
        /// Created in InitializeLists. The scroll, jump-button and gradient handlers below
        /// dereference it, so they rely on Init having run first.
        /// </summary>
        private MergedCollectionHandler mergedCollectionHandler;

        public bool IsLimitedView
        {
            set { SetValue(IsLimitedViewProperty, value); }
            get { return (bool)GetValue(IsLimitedViewProperty); }
        }

        /// <summary>
        /// Bubbling event raised from both selection-changed handlers, whichever list is active.
        /// </summary>
        public static readonly RoutedEvent ItemSelectionChangedEvent =
            EventManager.RegisterRoutedEvent("ItemSelectionChangedEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CaptureAudioItemListControl));
        public event RoutedEventHandler ItemSelectionChanged
        {
            add { AddHandler(ItemSelectionChangedEvent, value); }
            remove { RemoveHandler(ItemSelectionChangedEvent, value); }
        }
        /// <summary>
        /// The control always passes itself as the source, so listeners higher in the tree see this
        /// control as the origin.
        /// </summary>
        private void Raise_ItemSelectionChanged(object sender)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(CaptureAudioItemListControl.ItemSelectionChangedEvent, sender);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Raised from the IStateChangeListener callbacks. Those callbacks fire only for items the
        /// table view registered while they were selected.
        /// </summary>
        public static readonly RoutedEvent ItemActivityChangedEvent =
            EventManager.RegisterRoutedEvent("ItemActivityChangedEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CaptureAudioItemListControl));

        public event RoutedEventHandler ItemActivityChanged
        {
            add { AddHandler(ItemActivityChangedEvent, value); }
            remove { RemoveHandler(ItemActivityChangedEvent, value); }
        }

        private void Raise_ItemActivityChanged(object sender)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(CaptureAudioItemListControl.ItemActivityChangedEvent, sender);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// The order of the sort paths pairs with column positions. Entry 0 serves the first
        /// GridView column, entry 6 the seventh, and so on.
        /// </summary>
        public CaptureAudioItemListControl()
        {
            InitializeComponent();

            sortColumns.Add("CoreItem.Tags.TrackNumber");
            sortColumns.Add("CoreItem.Tags.Title");
            sortColumns.Add("CoreItem.Tags.Artist");
            sortColumns.Add("CoreItem.ComparableSizeInfo");
            sortColumns.Add("CoreItem.Tags.Album");
            sortColumns.Add("CoreItem.Domain");
            sortColumns.Add("CoreItem.RecTime");
            // The last two entries are null, so clicking either of the last two column headers
            // sorts nothing.
            sortColumns.Add(null);
            sortColumns.Add(null);

            // With AutoReset off, each Start fires Elapsed at most once. A single click therefore
            // schedules at most one deferred action, and a second Start restarts the wait.
            waitForSecondClick.AutoReset = false;
            // System.Timers.Timer raises Elapsed on a thread-pool thread here, because no
            // SynchronizingObject is set. This is why the callback marshals its work through
            // UIDispatcher.
            waitForSecondClick.Elapsed += new ElapsedEventHandler(OnWaitForSecondClickTimerCallback);
            // Edit-mode requests that InplaceEditManager raises for the list view go through the
            // same dispatcher that TagItem and LostFocus use.
            this.listCapturedItems_ListView.GetListBoxEditItemFeature().EditItemMode += new InplaceEditManager.ListBoxEditItemFeature.ListBoxEditItemModeEventHandler(listCapturedItems_ListView_EditItemModeChanged);
        }

        /// <summary>
        /// Calls Init only for a non-null DataContext. Init itself ignores a DataContext that is
        /// not a CaptureAudioBaseViewModel, so this handler stays subscribed until a suitable one
        /// arrives.
        /// </summary>
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
                this.Init(this.DataContext as Audio.ViewModel.CaptureAudioBaseViewModel);
        }

        /// <summary>
        /// Unsubscribing first makes initialization happen once. Any later DataContext change is
        /// ignored. captureDataModel must be assigned before InitializeLists and
        /// InitializeCommandMenu run, because both read it.
        /// </summary>
        private void Init(Audio.ViewModel.CaptureAudioBaseViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                this.DataContextChanged -= new DependencyPropertyChangedEventHandler(Control_DataContextChanged);

                this.captureDataModel = baseViewModel.CaptureDataModel;

                InitializeLists();

                InitializeCommandMenu();

                hintControl.DataContext = baseViewModel.CaptureDataModel.AudioDataModel;
                // A switch to Record or Download mode scrolls the list to the matching section
                // (see RecordingModeSelector_OnRecordingModeChanged).
                this.captureDataModel.AudioDataModel.RecordingModeSelector.OnRecordingModeChanged += RecordingModeSelector_OnRecordingModeChanged;
            }
        }

        /// <summary>
        /// Each command menu gets its own playlist wrapper around its own list box, so commands act
        /// on the selection of the list they belong to. Both menus share the same data model.
        /// </summary>
        private void InitializeCommandMenu()
        {
            commandMenuCaptureAudioTableView.CaptureDataModel = this.captureDataModel;
            commandMenuCaptureAudioTableView.PlayList = new PlayListForListBoxImpl("CAPTURE AUDIO table view", "MultiSelectionItemDisplayData_Summary_CaptureAudio", listCapturedItems_TableView, captureDataModel);
            commandMenuCaptureAudioTableView.Initialize(listCapturedItems_TableView);

            commandMenuCaptureAudioListView.CaptureDataModel = this.captureDataModel;
            commandMenuCaptureAudioListView.PlayList = new PlayListForListBoxImpl("CAPTURE AUDIO list view", "MultiSelectionItemDisplayData_Summary_CaptureAudio", listCapturedItems_ListView, captureDataModel);
            commandMenuCaptureAudioListView.Initialize(listCapturedItems_ListView);
        }

        /// <summary>
        /// One CollectionViewSource feeds both lists, so the table view and the list view show the
        /// same items and the same groups. The downloading queue is cast to its audio-specific type
        /// to reach MergedCollection.
        /// </summary>
        private void InitializeLists()
        {
            AudioDownloadingQueueViewModel audioDownloadingQueue = this.captureDataModel.AudioDataModel.DownloadingQueue as AudioDownloadingQueueViewModel;
            CollectionViewSource viewSource = new CollectionViewSource();
            viewSource.Source = audioDownloadingQueue.MergedCollection;
            PropertyGroupDescription groupDescription = new PropertyGroupDescription { PropertyName = "GroupNameByType" };
            // Declaring the group names up front fixes the group order. Items whose
            // GroupNameByType is empty come first, followed by the queued-items group named from
            // the string resource.
            groupDescription.GroupNames.Add(string.Empty);
            groupDescription.GroupNames.Add(GUIUtils.GetStringResource("CaptureAudio_CaptureItemsList_QueuedItems_GroupName"));
            viewSource.GroupDescriptions.Add(groupDescription);

            // The handler gets both lists and the jump button, so it can scroll and show or hide
            // the button for whichever view is active.
            mergedCollectionHandler = new MergedCollectionHandler(this.captureDataModel, audioDownloadingQueue.MergedCollection, this.listCapturedItems_ListView, listCapturedItems_TableView, jumpToActualItemsButton);

            listCapturedItems_ListView.ItemsSource = viewSource.View;
            listCapturedItems_TableView.ItemsSource = viewSource.View;
        }

        /// <summary>
        /// Starts tag editing for one item in the active view. A null item does nothing. The table
        /// view opens the track number box directly. The list view gets a synthetic
        /// BeginEditItemMode request instead. If the item has no generated container, the table
        /// view path returns inside SetItemEditMode.
        /// </summary>
        public void TagItem(CapturedItem capturedItem)
        {
            if (capturedItem == null)
            {
                return;
            }

            if (IsTableView)
            {
                SetItemEditMode(this.ListCapturedItems.ItemContainerGenerator.ContainerFromItem(capturedItem) as ListViewItem, EditTags.TrackNoEdit, true);
            }
            else
            {
                InplaceEditManager.ListBoxEditItemModeEventArgs e = new InplaceEditManager.ListBoxEditItemModeEventArgs(
                    InplaceEditManager.ListBoxEditItemFeature.ListBoxEditItemModeEvent, this.listCapturedItems_ListView);


                e.ClickItem = this.ListCapturedItems.ItemContainerGenerator.ContainerFromItem(capturedItem) as ListBoxItem;
                // Picks the field to edit first. An item with artist "X" starts on "Artist"; an
                // item with a null or empty artist starts on "Title".
                e.ItemName = !String.IsNullOrEmpty(capturedItem.CoreItem.Tags.Artist) ? "Artist" : "Title";
                e.ClickPosition = new Point(0, 0);
                e.EventAction = InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.BeginEditItemMode;
                inplaceEdit_EditItemModeChanged(e);
            }
        }

        /// <summary>
        /// Both state callbacks raise the same routed event, so listeners cannot tell an activity
        /// change from a processing-state change.
        /// </summary>
        public void OnActivityStateChanged()
        {
            Raise_ItemActivityChanged(this);
        }
        public void OnProcessingStateChanged()
        {
            Raise_ItemActivityChanged(this);
        }

        /// <summary>
        /// Selecting all text on focus means typing replaces the whole field instead of appending
        /// to it.
        /// </summary>
        private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            WPFTextBox textBox = sender as WPFTextBox;
            if (textBox != null)
            {
                textBox.SelectAll();
            }
        }

        // Inplace editing section for capture item on TableView

        private enum EditableTextBlockNames
        {
            /// <summary>
            /// Member names match the Name of the read-only text blocks in the table row template.
            /// Enum.Parse on a clicked element's Name maps it to a member.
            /// </summary>
            trackNo,
            trackTitle,
            trackArtist,
            trackAlbum
        }

        private enum EditTags
        {
            /// <summary>
            /// The order is load-bearing. handleKey moves with tag+1 and tag-1, so stepping back
            /// from TrackNoEdit lands on MoveEditToPreviousItem and stepping forward from AlbumEdit
            /// lands on MoveEditToNextItem. The four middle names are also the Names of the edit
            /// TextBoxes.
            /// </summary>
            MoveEditToPreviousItem,
            TrackNoEdit,
            TitleEdit,
            ArtistEdit,
            AlbumEdit,
            MoveEditToNextItem
        }

        /// <summary>
        /// The table row whose fields are in edit mode, or null when none is. SaveEditedItem and
        /// CancelEditedItem clear it, and SetItemEditMode replaces it.
        /// </summary>
        private ListViewItem editingItem = null;
        /// <summary>
        /// The interval is the system double-click time. A single click waits this long before it
        /// acts, so a second click can cancel it by stopping the timer.
        /// </summary>
        private Timer waitForSecondClick = new Timer(System.Windows.Forms.SystemInformation.DoubleClickTime);
        /// <summary>
        /// This field and the next three hold the single-click decision for the timer callback.
        /// Each new single click resets them before it evaluates the click.
        /// </summary>
        private EditTags tagsForLateSingleClick = EditTags.TrackNoEdit;
        private bool editModeforLateSingleClick = false;
        private bool saveItemLateSingleClick = false;
        private ListViewItem itemForLateSingleClick = null;
        /// <summary>
        /// These two are non-null only while a list-view edit session is active. After a failed
        /// Enter or an end or cancel, both are null.
        /// </summary>
        private CaptureAudioListBoxControlInplaceEditBussinesLogic listBoxControlInplaceEditBussinesLogic = null;
        private CaptureAudioListBoxControlInplaceEdit listBoxControlInplaceEdit = null;
        /// <summary>
        /// A single editor control, moved between EditableTrackInfoPlaceholder panels as rows are
        /// shown or hidden.
        /// </summary>
        private CaptureAudioInplaceTagsEditCtrl EditableTrackInfo;

        /// <summary>
        /// A pending edit is saved first, so a row never stays in edit mode after the selection
        /// moves. Added items get this control registered as an activity and processing listener,
        /// and removed items unregister it, so state events arrive only for items selected in the
        /// table view.
        /// </summary>
        private void listCapturedItems_TableView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.editingItem != null)
            {
                SaveEditedItem(this.editingItem);
                this.editingItem = null;
            }

            Raise_ItemSelectionChanged(this);

            foreach (CapturedItem capturedItem in e.AddedItems)
            {
                capturedItem.TormeraItem.AddActivityChangeListener(this);
                capturedItem.TormeraItem.AddProcessingStateChangeListener(this);
            }
            foreach (CapturedItem capturedItem in e.RemovedItems)
            {
                capturedItem.TormeraItem.RemoveActivityChangeListener(this);
                capturedItem.TormeraItem.RemoveProcessingStateChangeListener(this);
            }
        }

        /// <summary>
        /// Unlike the table view, the list view only raises the selection event and registers no
        /// state listeners.
        /// </summary>
        private void listCapturedItems_ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Raise_ItemSelectionChanged(this);
        }

        /// <summary>
        /// A double click stops the timer, which drops any deferred single-click action, and blocks
        /// the click while recording. A single click on the already selected row schedules editing
        /// of the field that was hit. A click elsewhere while a row is being edited schedules that
        /// row to be saved. The deferred action runs only if no second click follows within the
        /// double-click time.
        /// </summary>
        private void listCapturedItems_TableView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                waitForSecondClick.Stop();

                if (captureDataModel.AudioDataModel.SoundRecording.IsActive) // no edit during recording
                {
                    e.Handled = true;
                }
            }
            else
            {
                // State left over from an earlier click is cleared, so a click that schedules
                // nothing leaves the timer callback with nothing to do.
                this.itemForLateSingleClick = null;
                this.tagsForLateSingleClick = EditTags.TrackNoEdit;
                this.editModeforLateSingleClick = false;
                this.saveItemLateSingleClick = false;

                waitForSecondClick.Start(); // (Re)start the timer to see if there might be a dbl/click coming up... 
                ListViewItem lvItem = FindParentItem(e.OriginalSource as DependencyObject);
                // Example: clicking the trackTitle block of the selected row schedules TitleEdit.
                // If a second click arrives within the double-click time, the timer is stopped and
                // no edit starts.
                if (lvItem != null && lvItem.Content as CapturedItem == SelectedItem) // wait for the second click of a double click: possible rename
                {
                    string name = string.Empty;
                    FrameworkElement element = e.OriginalSource as FrameworkElement;
                    EditableTextBlockNames ctrl;
                    EditTags tags;
                    try
                    {
                        // A null OriginalSource element, or a Name that is not an
                        // EditableTextBlockNames member, throws and falls into the catch.
                        name = element.Name;
                        ctrl = (EditableTextBlockNames)Enum.Parse(typeof(EditableTextBlockNames), name);
                    }
                    catch (Exception)
                    {
                        // Second lookup: the nearest TextBox ancestor. If its Name parses as an
                        // EditTags member, the click is inside an open edit box, so the method
                        // returns with nothing scheduled and the box keeps the click.
                        string textBoxName = element.FindAncestor<TextBox>()?.Name??"";
                        try
                        {
                            EditTags editTags = (EditTags)Enum.Parse(typeof(EditTags), textBoxName);
                        }
                        catch (Exception)
                        {
                            if (editingItem != null)
                            {
                                // Click outside of edit boundaries with edit feature active so stop edit
                                this.saveItemLateSingleClick = true;
                                itemForLateSingleClick = editingItem;
                                e.Handled = true;
                            }
                            return;
                        }                        
                        return;
                    }

                    switch (ctrl)
                    {
                        default:
                            {
                                return;
                            }
                        case EditableTextBlockNames.trackNo:
                            {
                                tags = EditTags.TrackNoEdit;
                                break;
                            }
                        case EditableTextBlockNames.trackTitle:
                            {
                                tags = EditTags.TitleEdit;
                                break;
                            }
                        case EditableTextBlockNames.trackArtist:
                            {
                                tags = EditTags.ArtistEdit;
                                break;
                            }
                        case EditableTextBlockNames.trackAlbum:
                            {
                                tags = EditTags.AlbumEdit;
                                break;
                            }
                    }

                    // Marking the event handled stops the ListView from processing this click any
                    // further; the edit itself starts later from the timer callback.
                    this.itemForLateSingleClick = lvItem;
                    this.tagsForLateSingleClick = tags;
                    this.editModeforLateSingleClick = true;
                    e.Handled = true;
                }
                else if (editingItem != null) // Click outside of edit boundaries with edit feature active so just stop edit
                {
                    // This click is left unhandled, so it still reaches the ListView. If it
                    // changes the selection, the selection handler saves the row right away.
                    this.saveItemLateSingleClick = true;
                    itemForLateSingleClick = editingItem;
                }
            }
        }

        /// <summary>
        /// The check on itemForLateSingleClick runs on the timer thread. The fields used inside the
        /// lambda are read later, when the dispatcher runs it on the UI thread.
        /// </summary>
        private void OnWaitForSecondClickTimerCallback(object obj, ElapsedEventArgs e)
        {
            if (this.itemForLateSingleClick != null)
            {
                UIDispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        if (this.saveItemLateSingleClick)
                        {
                            SaveEditedItem(itemForLateSingleClick);
                        }
                        else
                        {
                            SetItemEditMode(this.itemForLateSingleClick, this.tagsForLateSingleClick, this.editModeforLateSingleClick);
                        }
                    }));
            }
        }

        /// <summary>
        /// Delete without Shift goes through AskDeleteSelectedItems and its confirmation dialog.
        /// Shift+Delete calls DeleteSelectedItems with forceDelete true and no prompt. Both pass
        /// true as the first argument.
        /// </summary>
        private void listCapturedItems_TableView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                bool deleteFromMop = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift ? false : true;
                bool deleteFromDisc = true;
                if (deleteFromMop)
                {
                    this.AskDeleteSelectedItems(deleteFromDisc);
                }
                else
                {
                    this.DeleteSelectedItems(deleteFromDisc, true);
                }
            }

            ListViewItem lvItem = null;

            // F2 opens the title box of the row holding focus. Escape reverts the row being edited
            // to its backed-up tags.
            if (e.Key == Key.F2)
            {
                lvItem = FindParentItem(e.OriginalSource as DependencyObject);
                SetItemEditMode(lvItem, EditTags.TitleEdit, true);
            }

            if (e.Key == Key.Escape && editingItem != null)
            {
                CancelEditedItem(editingItem); // Cancel edit operation
            }

            // Enter and Tab handling applies only when the key came from an element whose Name
            // parses as an EditTags member, which in practice means one of the edit TextBoxes. Any
            // other source returns here.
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
        /// Walks up the visual tree and stops at the first ListViewItem or at the list itself. If
        /// the list is reached first, the cast gives null, so clicks on list chrome yield no row.
        /// </summary>
        private ListViewItem FindParentItem(DependencyObject current)
        {
            return current.FindVisualAncestor(d => d == ListCapturedItems || d is ListViewItem) as ListViewItem;
        }

        /// <summary>
        /// Enter closes the current field and saves the row. Tab closes the current field and opens
        /// the neighbouring one, which may be on the neighbouring row.
        /// </summary>
        private void handleKey(ListViewItem lvItem, KeyEventArgs e, EditTags tag)
        {
            if (lvItem == null)
            {
                return;
            }

            if (e.Key == Key.Enter)
            {
                SetItemEditMode(lvItem, tag, false);
                SaveEditedItem(lvItem);
                e.Handled = true;
            }

            if (e.Key == Key.Tab)
            {
                SetItemEditMode(lvItem, tag, false);
                if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                {
                    // Example: Shift+Tab from TitleEdit (2) gives 2-1 = TrackNoEdit, so it uses
                    // 2-2 = MoveEditToPreviousItem and skips the track number. From ArtistEdit (3)
                    // it lands on TitleEdit. Forward Tab from AlbumEdit (4) gives
                    // MoveEditToNextItem (5).
                    if ((int)tag - 1 == (int)EditTags.TrackNoEdit)
                    {
                        SetItemEditMode(lvItem, (EditTags)((int)tag - 2) /* show last tag of the previous item */, true);
                    }
                    else
                    {
                        SetItemEditMode(lvItem, (EditTags)((int)tag - 1), true);
                    }
                }
                else
                {
                    SetItemEditMode(lvItem, (EditTags)((int)tag + 1), true);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Switching to another row saves the old row and backs up the new row's tags.
        /// SaveEditedItem diffs against that backup, and RestoreTags reverts to it. After that
        /// block lvi is the editing row, so all four flags are cleared on every call. The switch
        /// then turns on at most one of them.
        /// </summary>
        private void SetItemEditMode(ListViewItem lvi, EditTags tag, bool value)
        {
            if (lvi == null)
            {
                return;
            }


            if (lvi != editingItem) // Activation of an edit box of another item --> deactivate UI box of former item
            {
                if (editingItem != null)
                {
                    SaveEditedItem(editingItem);
                }
                this.editingItem = lvi;

                // store current values
                CapturedItem currItem = lvi.Content as CapturedItem;        // current/ parent item
                
                currItem.BackupTags();     // Requires parent item
            }

            if (lvi == editingItem) // Deactivation of all Ui edit boxes. Only show actual setting
            {
                CapturedItem ci = lvi.Content as CapturedItem;
                ci.IsTrackNumberEditMode = false;
                ci.IsTitleEditMode = false;
                ci.IsArtistEditMode = false;
                ci.IsAlbumEditMode = false;
            }

            switch (tag)
            {
                default:
                    {
                        break;
                    }
                case EditTags.MoveEditToPreviousItem:
                    {
                        // Saving first clears editingItem. The recursive call then treats the
                        // previous row as a new row and backs up its tags.
                        SaveEditedItem(lvi);
                        int idx = this.listCapturedItems_TableView.ItemContainerGenerator.IndexFromContainer(lvi) - 1;
                        // On the first row the index is -1, so the row is only saved. If the
                        // previous row's container has not been generated, the recursive call
                        // returns at its null check.
                        if (idx >= 0)
                        {
                            ListViewItem prevLvi = this.listCapturedItems_TableView.ItemContainerGenerator.ContainerFromIndex(idx) as ListViewItem;
                            this.listCapturedItems_TableView.SelectedItem = this.listCapturedItems_TableView.Items[idx] as CapturedItem;
                            SetItemEditMode(prevLvi, EditTags.AlbumEdit, true);
                        }

                        break;
                    }

                case EditTags.TrackNoEdit:
                    {
                        (lvi.Content as CapturedItem).IsTrackNumberEditMode = value;
                        // Focus is set only when turning a field on. The TextBox is found by a
                        // Name equal to the tag name, such as "TrackNoEdit". If no such TextBox is
                        // found, focus stays where it was.
                        if (value)
                        {
                            TextBox tb = null;
                            FindEditTextBoxFromItem(lvi, tag, ref tb);
                            if (tb != null)
                            {
                                tb.Focus();
                            }
                        }

                        break;
                    }

                case EditTags.TitleEdit:
                    {
                        (lvi.Content as CapturedItem).IsTitleEditMode = value;
                        if (value)
                        {
                            TextBox tb = null;
                            FindEditTextBoxFromItem(lvi, tag, ref tb);
                            if (tb != null)
                            {
                                tb.Focus();
                            }
                        }

                        break;
                    }

                case EditTags.ArtistEdit:
                    {
                        (lvi.Content as CapturedItem).IsArtistEditMode = value;
                        if (value)
                        {
                            TextBox tb = null;
                            FindEditTextBoxFromItem(lvi, tag, ref tb);
                            if (tb != null)
                            {
                                tb.Focus();
                            }
                        }

                        break;
                    }

                case EditTags.AlbumEdit:
                    {
                        (lvi.Content as CapturedItem).IsAlbumEditMode = value;
                        if (value)
                        {
                            TextBox tb = null;
                            FindEditTextBoxFromItem(lvi, tag, ref tb);
                            if (tb != null)
                            {
                                tb.Focus();
                            }
                        }

                        break;
                    }

                case EditTags.MoveEditToNextItem:
                    {
                        SaveEditedItem(lvi);
                        int idx = this.listCapturedItems_TableView.ItemContainerGenerator.IndexFromContainer(lvi) + 1;
                        // On the last row no next row exists, so the edit ends after the save.
                        // Otherwise the next row is selected and opened on its title, not its
                        // track number.
                        if (idx < this.listCapturedItems_TableView.Items.Count)
                        {
                            ListViewItem lvNext = this.listCapturedItems_TableView.ItemContainerGenerator.ContainerFromIndex(idx) as ListViewItem;
                            this.listCapturedItems_TableView.SelectedItem = this.listCapturedItems_TableView.Items[idx] as CapturedItem;
                            SetItemEditMode(lvNext, EditTags.TitleEdit, true);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Depth-first search through the visual tree. It stops descending once tb is set. If the
        /// first element with a matching Name is not a TextBox, tb stays null and the search
        /// continues with later siblings higher up.
        /// </summary>
        private void FindEditTextBoxFromItem(DependencyObject item, EditTags tag, ref TextBox tb)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(item); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(item, i);

                FrameworkElement element = child as FrameworkElement;
                if (element != null && element.Name == tag.ToString())
                {
                    tb = child as TextBox;
                    break;
                }

                if (tb == null)
                {
                    FindEditTextBoxFromItem(child, tag, ref tb);
                }
            }
        }

        /// <summary>
        /// LostFocus bubbles up from the edit boxes inside the list. Checking IsKeyboardFocusWithin
        /// saves only when focus has left the whole list, not when it moves between fields.
        /// </summary>
        private void listCapturedItems_TableView_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.editingItem != null)
            {
                ListView listView = sender as ListView;
                if (listView != null && !listView.IsKeyboardFocusWithin)
                {
                    SaveEditedItem(this.editingItem);
                }
            }
        }

        /// <summary>
        /// editingItem is cleared before anything else, even when the row holds no CapturedItem.
        /// Unchanged tags return true without writing. A failed write shows an error, restores the
        /// backup and returns false, and no incident is reported.
        /// </summary>
        private bool SaveEditedItem(ListViewItem lvItem)
        {
            CapturedItem capturedItem = lvItem.Content as CapturedItem;
            editingItem = null;
            if (capturedItem == null)
            {
                return true;
            }

            capturedItem.IsTrackNumberEditMode = false;
            capturedItem.IsTitleEditMode = false;
            capturedItem.IsArtistEditMode = false;
            capturedItem.IsAlbumEditMode = false;

            if (!capturedItem.HasDirtyTags())
            {
                return true;
            }

            // The values sent to the data model are the item's current, already-edited tags.
            TagsInformation newTags = new TagsInformation();
            newTags.Artist = capturedItem.CoreItem.Tags.Artist;
            newTags.Title = capturedItem.CoreItem.Tags.Title;
            newTags.Album = capturedItem.CoreItem.Tags.Album;
            newTags.TrackNumber = capturedItem.CoreItem.Tags.TrackNumber;

            // Only fields that differ from the backup go into the incident report. String.Compare
            // treats null as less than any string, so a null backup against an empty new value
            // counts as a change.
            Dictionary<string, string> modifiedTags = new Dictionary<string, string>();
            if (System.String.Compare(newTags.Artist, capturedItem.BackupArtist) != 0)
                modifiedTags.Add("tag_artist", newTags.Artist);
            if (System.String.Compare(newTags.Title, capturedItem.BackupTitle) != 0)
                modifiedTags.Add("tag_title", newTags.Title);
            if (System.String.Compare(newTags.Album, capturedItem.BackupAlbum) != 0)
                modifiedTags.Add("tag_album", newTags.Album);
            // The backup track number is a string. Text that does not parse counts as 0. Example:
            // backup "7" with new 7 adds nothing; new 3 adds "tag_trackNumber" = "3".
            int trackNumber = 0;
            int.TryParse(capturedItem.BackupTrackNumber, out trackNumber);
            if (newTags.TrackNumber != trackNumber)
                modifiedTags.Add("tag_trackNumber", newTags.TrackNumber.ToString());

            if (!captureDataModel.SetItemTags(capturedItem, newTags))
            {
                string titleEdit = GUIUtils.GetStringResource("IDS_CAPTURE_AN_ErrorWritingTags_Title");
                // The error text is formatted with the main window's title. Restoring afterwards
                // puts the visible fields back to their pre-edit values.
                TaskDialog.ShowMessage(String.Format(GUIUtils.GetStringResource("IDS_CAPTURE_AN_ErrorWritingTags"),
                    Application.Current.MainWindow.Title), titleEdit, TaskDialogCommonButtons.Close, TaskDialogIcon.Error);
                capturedItem.RestoreTags();
                return false;
            }
            SaveAudio_Incident(SaveAudioIncidentType.TagsModified, capturedItem.CoreItem.MetaWebId, capturedItem.CoreItem.SessionId, modifiedTags);
            return true;
        }

        /// <summary>
        /// Reverts without writing anything. The backup comes from the SetItemEditMode call that
        /// made this row the editing row.
        /// </summary>
        private void CancelEditedItem(ListViewItem lvItem)
        {
            CapturedItem capturedItem = lvItem.Content as CapturedItem;
            capturedItem.IsTrackNumberEditMode = false;
            capturedItem.IsTitleEditMode = false;
            capturedItem.IsArtistEditMode = false;
            capturedItem.IsAlbumEditMode = false;

            capturedItem.RestoreTags();
            editingItem = null;
        }

        // Sorting section

        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            // A header other than the last one clicked always starts ascending. Clicking the same
            // header again flips the direction. The padding header that fills space after the last
            // column is ignored.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if ((headerClicked == null) || (headerClicked.Role == GridViewColumnHeaderRole.Padding))
            {
                return;
            }

            ListSortDirection direction;
            if (headerClicked != this.lastHeaderClicked)
            {
                direction = ListSortDirection.Ascending;
            }
            else
            {
                if (this.lastSortDirection == ListSortDirection.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }
            }

            string sortBy = GetSortFieldName(headerClicked.Column);
            // Unsortable columns return before any state changes, so the previously sorted header
            // keeps its arrow style and its toggle state.
            if (sortBy == null)
            {
                return;
            }

            SortCollectionView(direction, sortBy);
            ApplySortGraphics(headerClicked, direction);

            e.Handled = true;
        }

        /// <summary>
        /// Remembered between clicks for the direction toggle and for resetting the old header's
        /// arrow style.
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked = null;
        private ListSortDirection lastSortDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Setting CustomSort on a ListCollectionView makes the comparer decide the order in place
        /// of any SortDescriptions.
        /// </summary>
        private void SortCollectionView(ListSortDirection direction, string sortBy)
        {
            ListCollectionView lcv = (ListCollectionView)CollectionViewSource.GetDefaultView(listCapturedItems_TableView.ItemsSource);

            IComparer sorter = new CaptureAudioTableViewComparer(direction, sortBy);
            lcv.CustomSort = sorter;
        }

        /// <summary>
        /// The old header's style has to be reset before lastHeaderClicked is overwritten. Headers
        /// are compared by reference, so re-clicking a header keeps its style updated without being
        /// reset.
        /// </summary>
        private void ApplySortGraphics(GridViewColumnHeader headerClicked, ListSortDirection direction)
        {
            headerClicked.SetResourceReference(FrameworkElement.StyleProperty, (direction == ListSortDirection.Ascending) ? "Style_GridViewColumnHeader_SortUp" : "Style_GridViewColumnHeader_SortDown");
            if ((this.lastHeaderClicked != null) && (this.lastHeaderClicked != headerClicked))
            {
                this.lastHeaderClicked.SetResourceReference(FrameworkElement.StyleProperty, "Style_GridViewColumnHeader");
            }

            this.lastHeaderClicked = headerClicked;
            this.lastSortDirection = direction;
        }

        /// <summary>
        /// Example: column 0 gives "CoreItem.Tags.TrackNumber" and column 7 gives null. Column 9 is
        /// beyond the list's count and also gives null.
        /// </summary>
        private string GetSortFieldName(GridViewColumn gwc)
        {
            if (sortColumns == null)
            {
                return null;
            }

            int columnID = ColumnIDByColumn(gwc);
            if (columnID == -1)
            {
                return null;
            }

            if (sortColumns.Count <= columnID)
            {
                return null;
            }

            return sortColumns[columnID];
        }

        /// <summary>
        /// Matches columns by reference. Returns -1 when the table view's View is not a GridView or
        /// the column is not in it.
        /// </summary>
        private int ColumnIDByColumn(GridViewColumn gwc)
        {
            GridView gridView = this.listCapturedItems_TableView.View as GridView;
            if (gridView == null)
            {
                return -1;
            }

            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (gridView.Columns[i] == gwc)
                {
                    return i;
                }
            }
            return -1;
        }

        // ListView

        private void listCapturedItems_ListView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // While recording, a double click is ignored and left unhandled. Otherwise it is
            // replayed as a MouseDoubleClick raised on the table view, so the table view's
            // double-click handling also serves the list view. The original click is then marked
            // handled.
            if (e.ClickCount == 2)
            {
                if (captureDataModel.AudioDataModel.SoundRecording.IsActive) // no edit during recording
                {
                    return;
                }

                // generate mouse double click event on tableview
                MouseButtonEventArgs eNew = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left);
                eNew.RoutedEvent = System.Windows.Controls.Control.MouseDoubleClickEvent;
                this.listCapturedItems_TableView.RaiseEvent(eNew);
                e.Handled = true;
           }
        }

        /// <summary>
        /// Same Delete and Shift+Delete behaviour as the table view. The list view's edit keys are
        /// handled by InplaceEditManager instead.
        /// </summary>
        private void listCapturedItems_ListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                bool deleteFromMop = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift ? false : true;
                bool deleteFromDisc = true;
                if (deleteFromMop)
                {
                    this.AskDeleteSelectedItems(deleteFromDisc);
                }
                else
                {
                    this.DeleteSelectedItems(deleteFromDisc, true);
                }
            }
        }

        // Inplace editing section for capture item on ListView

        private void listCapturedItems_ListView_EditItemModeChanged(object sender, InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            // Requests from InplaceEditManager go through the same dispatcher that TagItem and
            // LostFocus use.
            inplaceEdit_EditItemModeChanged(e);
        }

        /// <summary>
        /// Once focus has left the list entirely, a synthetic EndEditItemMode saves and closes any
        /// open in-place edit.
        /// </summary>
        private void listCapturedItems_ListView_LostFocus(object sender, RoutedEventArgs e)
        {
            ListBox listView = sender as ListBox;
            if (listView != null && !listView.IsKeyboardFocusWithin)
            {
                // The focus is no longer in or near the list
                InplaceEditManager.ListBoxEditItemModeEventArgs eArgs = new InplaceEditManager.ListBoxEditItemModeEventArgs(
                    InplaceEditManager.ListBoxEditItemFeature.ListBoxEditItemModeEvent, this.listCapturedItems_ListView);
                eArgs.EventAction = InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.EndEditItemMode;
                inplaceEdit_EditItemModeChanged(eArgs);
            }
        }

        protected void inplaceEdit_EditItemModeChanged(InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            // With no active session, End and Cancel do nothing. Both drop the session after
            // saving or cancelling it, so a later request cannot act on a closed one.
            switch (e.EventAction)
            {
                default:
                    {
                        break;
                    }
                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.BeginEditItemMode:
                    {
                        inplaceEdit_EnterEditMode(e);
                        break;
                    }

                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.EndEditItemMode:
                    {
                        if (this.listBoxControlInplaceEdit != null)
                        {
                            this.listBoxControlInplaceEdit.SaveAndExit();
                            this.listBoxControlInplaceEdit = null;
                        }
                        break;
                    }

                case InplaceEditManager.ListBoxEditItemModeEventArgs.EditEventAction.CancelEditItemMode:
                    {
                        if (this.listBoxControlInplaceEdit != null)
                        {
                            this.listBoxControlInplaceEdit.Cancel();
                            this.listBoxControlInplaceEdit = null;
                        }
                        break;
                    }
            }
        }
        protected void inplaceEdit_EnterEditMode(InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            // A repeat request for the item already being edited keeps the current session. Any
            // other request builds a new business-logic and edit pair, which replaces the stored
            // ones.
            if (this.listBoxControlInplaceEdit != null && this.listBoxControlInplaceEdit.IsAlreadyInEditMode(e.ClickItem))
            {
                return;
            }

            this.listBoxControlInplaceEditBussinesLogic = new CaptureAudioListBoxControlInplaceEditBussinesLogic(e.ListBoxWithEditableItems, this.captureDataModel);

            this.listBoxControlInplaceEdit = new CaptureAudioListBoxControlInplaceEdit(e.ListBoxWithEditableItems, this.listBoxControlInplaceEditBussinesLogic);

            // If Enter refuses the request, both fields are cleared, so later End or Cancel
            // requests find no session.
            if (!this.listBoxControlInplaceEdit.Enter(e))
            {
                this.listBoxControlInplaceEditBussinesLogic = null;
                this.listBoxControlInplaceEdit = null;
            }
        }

        // Inplace editing capture items section for both lists

        // WORKAROUND: We must use the ItemsPanelTemplate StackPanel "EditableTrackInfoPlaceholder"
        // to hold the inplace control object because a panel is the only container 
        // that allows adding/removing child control objects.
        private void EditableTrackInfoPlaceholder_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // When a placeholder becomes visible, the shared editor gets the item's EditableItem
            // as DataContext. If the item is in edit mode, the editor is moved into this
            // placeholder; a WPF element can have only one parent, so it is first removed from any
            // other StackPanel. When the placeholder holding it hides, the editor is removed and
            // dropped, and the next visible placeholder creates a new one.
            StackPanel stackPanel = sender as StackPanel;
            if (stackPanel != null)
            {
                if (stackPanel.Name == "EditableTrackInfoPlaceholder")
                {
                    if (stackPanel.Visibility == Visibility.Visible)
                    {
                        CapturedItem capturedItem = GetCapturedItem(sender);
                        if (EditableTrackInfo == null)
                        {
                            EditableTrackInfo = new CaptureAudioInplaceTagsEditCtrl();
                        }
                        EditableTrackInfo.DataContext = capturedItem?.EditableItem;

                        if (capturedItem != null && capturedItem.IsEditItemMode)
                        {
                            if (!stackPanel.Children.Contains(EditableTrackInfo))
                            {
                                if (EditableTrackInfo.Parent != null)
                                {
                                    (EditableTrackInfo.Parent as StackPanel)?.Children.Remove(EditableTrackInfo);
                                }
                                stackPanel.Children.Add(EditableTrackInfo);
                            }
                        }
                    }
                    else
                    {
                        if (EditableTrackInfo != null && stackPanel.Children.Contains(EditableTrackInfo))
                        {
                            stackPanel.Children.Remove(EditableTrackInfo);
                            EditableTrackInfo = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the sender has no WPFListBoxItem ancestor or that item's DataContext
        /// is not a CapturedItem.
        /// </summary>
        private CapturedItem GetCapturedItem(object sender)
        {
            WPFListBoxItem parent = (sender as DependencyObject)
                .FindVisualAncestorByType<WPFListBoxItem>();
            return parent == null ? null : (parent as FrameworkElement).DataContext as CapturedItem;
        }

        /// <summary>
        /// True only for a CapturedItem whose IsEditItemMode is set.
        /// </summary>
        private bool IsItemEditable(object sender)
        {
            CapturedItem capturedItem = GetCapturedItem(sender);
            return capturedItem != null && capturedItem.IsEditItemMode;
        }

        // Deletion section

        private bool IsTableView
        {
            // Before Init has stored a data model, the control behaves as if the table view were
            // active.
            get
            {
                return this.captureDataModel == null ? true : this.captureDataModel.AudioDataModel.ShowItemsInTableView;
            }
        }

        /// <summary>
        /// The list for the current view mode. Selection, tagging, deletion and drag-and-drop all
        /// use it, so switching modes changes which list they act on.
        /// </summary>
        private ListBox ListCapturedItems
        {
            get
            {
                if (IsTableView)
                {
                    return listCapturedItems_TableView;
                }
                else
                {
                    return listCapturedItems_ListView;
                }
            }
        }

        /// <summary>
        /// Builds a new list on every get. Callers such as DeleteSelectedItems can then clear the
        /// selection while still holding the items.
        /// </summary>
        public List<CapturedItem> SelectedItems
        {
            get
            {
                List<CapturedItem> selectedItems = new List<CapturedItem>();
                foreach (CapturedItem item in this.ListCapturedItems.SelectedItems)
                {
                    selectedItems.Add(item);
                }
                return selectedItems;
            }
        }

        /// <summary>
        /// Like SelectedItems, but keeps only items flagged IsQueuedItem. Drag-and-drop moves only
        /// these.
        /// </summary>
        public List<CapturedItem> SelectedQueuedItems
        {
            get
            {
                List<CapturedItem> selectedQueuedItems = new List<CapturedItem>();
                foreach (CapturedItem item in this.ListCapturedItems.SelectedItems)
                {
                    if (item.IsQueuedItem)
                    {
                        selectedQueuedItems.Add(item);
                    }
                }
                return selectedQueuedItems;
            }
        }

        public CapturedItem SelectedItem
        {
            get { return this.ListCapturedItems.SelectedItem as CapturedItem; }
        }

        public bool HasSelectedItems()
        {
            return this.SelectedItems.Count > 0;
        }

        public bool HasItems()
        {
            return this.ListCapturedItems.Items.Count > 0;
        }

        /// <summary>
        /// Declining the dialog deletes nothing and still returns true. The result is false only
        /// when the deletion reports failure and deleteFromMop is true; a warning is shown in that
        /// case.
        /// </summary>
        public bool AskDeleteSelectedItems(bool deleteFromMop)
        {
            bool itemsAreDeleted = true;
            if (this.captureDataModel.AskDeleteFilesDlg(this.SelectedItems.Count))
            {
                if (!this.DeleteSelectedItems(deleteFromMop, false) && deleteFromMop)
                {
                    TaskDialogCommonButtons tdButtons = TaskDialogCommonButtons.Close;
                    TaskDialog.ShowMessage(GUIUtils.GetStringResource("CaptureAudio_SomeItemsCouldNotBeRemoved"), null, tdButtons, TaskDialogIcon.Warning);
                    itemsAreDeleted = false;
                }
            }
            return itemsAreDeleted;
        }

        /// <summary>
        /// An empty selection returns true without calling the data model. forceDelete chooses
        /// ForceDeleteItems over DeleteItems. After the call the active list's selection is
        /// cleared.
        /// </summary>
        public bool DeleteSelectedItems(bool deleteFromMop, bool forceDelete)
        {
            bool itemsAreDeleted = true;
            List<CapturedItem> selectedItems = this.SelectedItems;
            if (selectedItems.Count > 0)
            {
                if (forceDelete)
                {
                    itemsAreDeleted = this.captureDataModel.ForceDeleteItems(false, selectedItems, deleteFromMop);
                }
                else
                {
                    itemsAreDeleted = this.captureDataModel.DeleteItems(false, selectedItems, deleteFromMop);
                }
                this.ListCapturedItems.SelectedIndex = -1;
            }
            return itemsAreDeleted;
        }

        /// <summary>
        /// Copies the selection from the list being hidden to the list being shown. In table view
        /// mode the list view is the source, and the reverse otherwise. The target is cleared
        /// first, so it ends up with exactly the source's selection.
        /// </summary>
        private void ReflectSelectedItems()
        {
            ListBox currentItemListControl = null;
            ListBox otherItemListControl = null;
            if (this.IsTableView)
            {
                currentItemListControl = this.listCapturedItems_ListView;
                otherItemListControl = this.listCapturedItems_TableView;
            }
            else
            {
                currentItemListControl = this.listCapturedItems_TableView;
                otherItemListControl = this.listCapturedItems_ListView;
            }

            otherItemListControl.SelectedItems.Clear();
            foreach (Object item in currentItemListControl.SelectedItems)
            {
                otherItemListControl.SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// Pauses a downloading queue. In any other state it starts the queue, but only when both
        /// the internet and the plugin limitation checks allow it; otherwise the click does
        /// nothing.
        /// </summary>
        private void ButtonQueueOperation_Click(object sender, RoutedEventArgs e)
        {
            DownloadingQueueViewModel queue = captureDataModel.AudioDataModel.DownloadingQueue;
            if (queue.GetQueueState() == QueueState.DOWNLOADING)
            {
                queue.PauseTheQueueDownloading(false);
            }
            else
            {
                if (queue.IsStartAllowedByInternetLimitations() && queue.IsStartAllowedByPluginsLimitations())
                {
                    queue.StartTheQueueDownloading();
                }
            }
        }

        /// <summary>
        /// Attaches to the scroll viewer of whichever view is current. Exceptions are swallowed, so
        /// a missing viewer simply leaves the handler unattached.
        /// </summary>
        private void AddEventHandlerForScrollViewer()
        {
            try
            {
                ScrollViewer itemScrollViewer = this.mergedCollectionHandler.GetScrollViewerDueToCurrentView();
                if (itemScrollViewer != null)
                {
                    itemScrollViewer.ScrollChanged += new ScrollChangedEventHandler(this.ItemsView_ScrollViewer_ScrollChanged);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Removing with a new delegate instance works because C# delegate removal matches on
        /// target and method, not on the instance.
        /// </summary>
        private void RemoveEventHandlerForScrollViewer()
        {
            try
            {
                ScrollViewer itemScrollViewer = this.mergedCollectionHandler.GetScrollViewerDueToCurrentView();
                if (itemScrollViewer != null)
                {
                    itemScrollViewer.ScrollChanged -= new ScrollChangedEventHandler(this.ItemsView_ScrollViewer_ScrollChanged);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Runs on every visibility change, and copies the selection over only when the view
        /// becomes visible.
        /// </summary>
        private void ItemsView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.mergedCollectionHandler.SetColorGradientForProgressTrack();

            if (e.NewValue as bool? ?? false)
            {
                ReflectSelectedItems();
            }
        }

        private void jumpToActualItemsButton_Click(object sender, RoutedEventArgs e)
        {
            JumpToActualItems();
        }

        /// <summary>
        /// The jump button is re-evaluated only on vertical movement. The activation scroll is
        /// attempted on every scroll change until it succeeds.
        /// </summary>
        public void ItemsView_ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.VerticalChange != 0)
            {
                // for hide/show the 'JumpToActualItems' button
                this.mergedCollectionHandler.CheckForJumpButtonVisibility();
            }

            MakeHackyScroll();
        }

        /// <summary>
        /// One flag per view mode. Each is set once MakeActivationScroll succeeds while that mode
        /// is active, and is never cleared afterwards.
        /// </summary>
        private bool isActivationScrollForLisViewDone = false;
        private bool isActivationScrollForTableViewDone = false;
        private void MakeHackyScroll()
        {
            MakeHackyScroll(ref this.isActivationScrollForTableViewDone, true);
            MakeHackyScroll(ref this.isActivationScrollForLisViewDone, false);
        }


        /// <summary>
        /// Acts only for the mode currently shown and only until its flag is set. The flag is
        /// passed by ref so this one helper can update either field.
        /// </summary>
        private void MakeHackyScroll(ref bool hackySaveFlag, bool showItemsInTableView)
        {
            if (!hackySaveFlag && this.captureDataModel.AudioDataModel.ShowItemsInTableView == showItemsInTableView)
            {
                if (this.mergedCollectionHandler.MakeActivationScroll())
                {
                    hackySaveFlag = true;
                    // Refresh the color gradient
                    this.mergedCollectionHandler.SetColorGradientForProgressTrack();
                }
            }
        }

        /// <summary>
        /// The scroll handler is detached while the programmatic scroll runs and reattached
        /// afterwards. The jump button's visibility is checked explicitly in between.
        /// </summary>
        private void JumpToActualItems()
        {
            this.RemoveEventHandlerForScrollViewer();
            this.mergedCollectionHandler.ScrollIntoMedium();
            this.mergedCollectionHandler.CheckForJumpButtonVisibility();
            this.AddEventHandlerForScrollViewer();
        }

        /// <summary>
        /// Record mode uses the same scroll target as the jump button.
        /// </summary>
        private void JumpToCaptureRecordingFooter()
        {
            JumpToActualItems();
        }

        /// <summary>
        /// Download mode scrolls to the end of the list, where the queued-items group follows the
        /// other items.
        /// </summary>
        private void JumpToQueueDownloadingFooter()
        {
            RemoveEventHandlerForScrollViewer();
            this.mergedCollectionHandler.ScrollToEnd();
            this.mergedCollectionHandler.CheckForJumpButtonVisibility();
            AddEventHandlerForScrollViewer();
        }

        private void ItemsView_MouseEnter(object sender, MouseEventArgs e)
        {
            this.mergedCollectionHandler.CheckForJumpButtonVisibility();
        }

        /// <summary>
        /// The jump button is shown only while the pointer is over the items view. MouseEnter
        /// re-evaluates it and MouseLeave hides it.
        /// </summary>
        private void ItemsView_MouseLeave(object sender, MouseEventArgs e)
        {
            this.jumpToActualItemsButton.Visibility = Visibility.Collapsed;
        }

        private void RecordingModeSelector_OnRecordingModeChanged(CaptureRecordingMode newRecordingMode)
        {
            // Modes other than Record and Download leave the scroll position unchanged.
            if (newRecordingMode == CaptureRecordingMode.Record || newRecordingMode == CaptureRecordingMode.Download)
            {
                if (newRecordingMode == CaptureRecordingMode.Record)
                    JumpToCaptureRecordingFooter();
                else
                    JumpToQueueDownloadingFooter();
            }
        }

        /// <summary>
        /// True when movement exceeds the system drag threshold on either axis. Example with a
        /// 4-pixel threshold: (5,0) starts a drag, (3,3) does not.
        /// </summary>
        private bool StartDrag(Vector d)
        {
            return (Math.Abs(d.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(d.Y) > SystemParameters.MinimumVerticalDragDistance);
        }

        /// <summary>
        /// Returns null when the original source is not a FrameworkElement or has no ListBoxItem
        /// ancestor.
        /// </summary>
        private ListBoxItem FindListBoxItem(object sender, RoutedEventArgs e)
        {
            FrameworkElement source = e.OriginalSource as FrameworkElement;
            if (source == null)
            {
                return null;
            }
            return source.FindAncestor<ListBoxItem>();
        }

        /// <summary>
        /// Set only by a plain left press over an item and cleared on release. While it is null,
        /// mouse movement cannot start a drag.
        /// </summary>
        private System.Nullable<Point> startDragPoint;
        private void ItemsView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ListBoxItem lbi = this.FindListBoxItem(sender, e);
            if (lbi != null && e.LeftButton == MouseButtonState.Pressed && Keyboard.Modifiers == ModifierKeys.None)
            {
                // GetPosition(null) is relative to the root element, and MouseMove measures with
                // the same reference.
                this.startDragPoint = e.GetPosition(null);
            }
            else
            {
                this.startDragPoint = null;
            }
        }

        private void ItemsView_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            this.startDragPoint = null;
        }

        /// <summary>
        /// A drag starts only when the queue is IDLE, the left button is held, the press began on
        /// an item, and the movement passes the drag threshold. Only selected queued items are
        /// carried, as a List&lt;CapturedItem&gt; under the "QueuedItems" format.
        /// </summary>
        private void ItemsView_MouseMove(object sender, MouseEventArgs e)
        {
            if (captureDataModel.AudioDataModel.DownloadingQueue.GetQueueState() == QueueState.IDLE
                && e.LeftButton == MouseButtonState.Pressed)
            {
                Point point = e.GetPosition(null);
                if (startDragPoint.HasValue)
                {
                    Vector d = startDragPoint.Value - point;
                    if (this.StartDrag(d))
                    {
                        if (this.SelectedQueuedItems.Any())
                        {
                            DataObject dataObject = new DataObject();
                            dataObject.SetData("QueuedItems", this.SelectedQueuedItems.ToList());
                            DragDrop.DoDragDrop(this.ListCapturedItems, dataObject, DragDropEffects.Move);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The Move effect is offered only over an item and only for a "QueuedItems" payload.
        /// Otherwise the effects are left as they were.
        /// </summary>
        private void ItemsView_DragEnter(object sender, DragEventArgs e)
        {
            ListBoxItem lbi = this.FindListBoxItem(sender, e);
            if (lbi != null)
            {
                if (e.Data.GetDataPresent("QueuedItems"))
                {
                    e.Effects = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// A drop on an item outside the queue gets index -1 and is ignored. Otherwise the dragged
        /// items move to the target's queue index, and the selection is cleared afterwards.
        /// </summary>
        private void ItemsView_Drop(object sender, DragEventArgs e)
        {
            ListBoxItem itemDropped = this.FindListBoxItem(sender, e);
            if (itemDropped != null)
            {
                CapturedItem capturedItem = itemDropped.Content as CapturedItem;
                int droppedItemIndex = captureDataModel.AudioDataModel.DownloadingQueue.GetItemIndexInQueue(capturedItem);
                if (droppedItemIndex != -1)
                {
                    List<CapturedItem> draggedData = e.Data.GetData("QueuedItems") as List<CapturedItem>;
                    if (draggedData != null && draggedData.Count > 0)
                    {
                        captureDataModel.AudioDataModel.DownloadingQueue.MoveInsideQueue(draggedData, droppedItemIndex);
                        this.DisableSelected();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection of the list for the current view mode only.
        /// </summary>
        private void DisableSelected()
        {
            this.ListCapturedItems.SelectedItems.Clear();
        }
    }
}
