/*
 * A list box of captured video items that implements ICaptureVideoItemList, so other controls can
 * read and change the selection and delete items through it. SetDataModel must run before the list
 * operations, since it supplies the data model used for deleting and tagging and builds the play
 * list given to the command menu. Selection changes and keyboard focus are announced through two
 * direct routed events, which only handlers attached to this control receive. Sorting is applied
 * to the list box's item view, and IsQueuedMode changes how selected items are deleted.
 */
using Capture;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{   
    public partial class CaptureVideoItemListControl : UserControl, ICaptureVideoItemList
    {
        /// <summary>
        /// Direct routing means the event does not bubble; listeners must attach to this control
        /// through ItemSelectionChanged.
        /// </summary>
        public static readonly RoutedEvent ItemSelectionChangedEvent = EventManager.RegisterRoutedEvent("ItemSelectionChangedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CaptureVideoItemListControl));

        // Custom routed event - begin
        public event RoutedEventHandler ItemSelectionChanged
        {
            add { this.AddHandler(ItemSelectionChangedEvent, value); }
            remove { this.RemoveHandler(ItemSelectionChangedEvent, value); }
        }

        void Raise_ItemSelectionChanged(object sender)
        {
            RoutedEventArgs arg = new RoutedEventArgs(ItemSelectionChangedEvent, sender);
            this.RaiseEvent(arg);
        }
        // Custom routed event - end        

        public static readonly RoutedEvent OnActivatedEvent = EventManager.RegisterRoutedEvent("OnActivatedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CaptureVideoItemListControl));

        // Custom routed event - Begin
        public event RoutedEventHandler OnActivated
        {
            add { this.AddHandler(OnActivatedEvent, value); }
            remove { this.RemoveHandler(OnActivatedEvent, value); }
        }

        void Raise_OnActivated(object sender)
        {
            RoutedEventArgs arg = new RoutedEventArgs(OnActivatedEvent, sender);
            this.RaiseEvent(arg);
        }
        // Custom routed event - End

        public bool IsQueuedMode
        {
            get { return (bool)GetValue(IsQueuedModeProperty); }
            set { SetValue(IsQueuedModeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsQueuedMode.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsQueuedModeProperty = DependencyProperty.RegisterAttached("IsQueuedMode", typeof(bool), typeof(CaptureVideoItemListControl), new PropertyMetadata(false));

        private ICaptureDataModel _dataModel = null;                
        /// <summary>
        /// Both fields stay null until SetDataModel runs, and the methods that use them depend on
        /// that call having happened.
        /// </summary>
        private PlayListForListBoxImpl _pl = null;

        public CaptureVideoItemListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up datamodel together with the corresponding play list
        /// which is needed by some elements of XAML in this control
        /// </summary>
        public void SetDataModel(ICaptureDataModel dataModel)
        {
            _dataModel = dataModel;
            // The play list wraps this control's listBox together with the data model, and the
            // command menu receives the same data model and the same play list instance.
            _pl = new PlayListForListBoxImpl("CAPTURE VIDEO", "MultiSelectionItemDisplayData_Summary_CaptureVideo", listBox, _dataModel);

            this.DataContext = _dataModel.VideoDataModel;

            commandMenuCaptureVideo.CaptureDataModel = dataModel;
            commandMenuCaptureVideo.PlayList = _pl;
        }

        /// <summary>
        /// This function is called by the collection view (see CaptureVideoControl.xaml).
        /// This function provides no return type (void). This is needed because this member - as a delegate - would otherwise
        /// be called twice and not only one time.
        /// </summary>
        public void SetSortOrder(CaptureVideoSortOrderViewModel.SortOrderItem sortOrderItem)
        {
            // Clearing first replaces any earlier sort, so only the given order and, for length,
            // one tie-breaker remain.
            listBox.Items.SortDescriptions.Clear();
            listBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription(sortOrderItem.PropertyName, sortOrderItem.SortDirection));

            // Add a second sorting (so that the selected column is secondary sorted).
            if (sortOrderItem.SortOrder.Property == CaptureVideoSortOrder.EProperty.By_Length)
            {
                // When sorting by length, items of equal length are ordered by size in the same
                // direction; for example, two 10-minute items sorted descending show the larger
                // first.
                listBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("CoreItem.ComparableSizeInfo", sortOrderItem.SortDirection));
            }
        }

        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Raise_ItemSelectionChanged(this);
        }

        private void buttonSearchMovieTags_Click(object sender, RoutedEventArgs e)
        {
            WPFButton button = sender as WPFButton;

            if (button != null)
            {
                CapturedItem capturedItem = button.DataContext as CapturedItem;

                // The row whose button was clicked is selected before tagging; if its DataContext
                // is not a CapturedItem, the selection is cleared and nothing is tagged.
                listBox.SelectedItem = capturedItem;

                if (capturedItem != null)
                {
                    _dataModel.AutotagMovie(capturedItem);
                }
            }
        }

        #region Interface methods that comprise interface ICaptureVideoItemList

        public bool HasItems()
        {
            return (listBox.Items.Count > 0);
        }                                                 
               
        public List<CapturedItem> SelectedItems
        {
            get
            {
                // Builds a fresh snapshot on each call, so callers can delete items while
                // iterating it without touching the list box's live SelectedItems collection.
                List<CapturedItem> selectedItems = new List<CapturedItem>();

                System.Collections.IList items = this.listBox.SelectedItems;

                foreach (CapturedItem item in items)
                {
                    selectedItems.Add(item);
                }

                return selectedItems;
            }
        }

        public CapturedItem SelectedItem
        {
            get { return (this.listBox.SelectedItem as CapturedItem); }
        }

        public bool CanDeleteSelectedItems()
        {
            List<CapturedItem> selectedItems = SelectedItems;

            // An empty selection cannot be deleted.
            if (selectedItems.Count == 0)
                return false;
            
            foreach (CapturedItem item in selectedItems)
            {
                // Any queued item that has not completed blocks the whole deletion; for example,
                // one finished item plus one pending queued item returns false.
                if (item.RecordingMode == CaptureVideoRecordingMode.Queued && item.IsCompleted == false)
                    return false;                
            }

            return true;
        }

        public void UnselectItems()
        {
            this.listBox.SelectedIndex = -1;
        }

        public void DeleteSelectedItems()
        {
            List<CapturedItem> selectedItems = SelectedItems;

            if (selectedItems.Count > 0)
            {
                // In queued mode only completed items are deleted, each one from the data model
                // and from the queued recording list; unfinished items are skipped without notice.
                if (IsQueuedMode == true)
                {
                    foreach (CapturedItem item in selectedItems)
                    {
                        if (item.IsCompleted == true)
                        {                            
                            _dataModel.DeleteItem(true, item, false);
                            _dataModel.VideoDataModel.QueuedMode.RemoveRecordingItem(item);
                        }
                    }
                }
                else
                {
                    // Outside queued mode the whole selection is removed in one call.
                    _dataModel.DeleteItems(true, selectedItems, false);
                }

                // The selection is cleared afterwards, including any unfinished items that were
                // skipped.
                this.listBox.SelectedIndex = -1;
            }
        }

        public void DeleteAllItems()
        {
            _dataModel.DeleteAllItems(true);
            this.listBox.SelectedIndex = -1;
        }

        #endregion

        /// <summary>
        /// Focus entering the list box or any element inside it raises OnActivated.
        /// </summary>
        private void listBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Raise_OnActivated(this);
        }
    }
}
