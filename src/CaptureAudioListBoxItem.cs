/*
 * Adds delayed click handling and in-place tag editing to the audio capture list. While the
 * feature flag is on, a left press on an already selected item, or the second press of a double
 * click, is marked handled in preview-down. It is then replayed in preview-up: a single press goes
 * to the base OnMouseLeftButtonDown, and a double click goes to the owning CaptureAudioListBox.
 * The list box creates these containers and lazily creates its edit feature. The business logic
 * tracks one captured item under edit at a time. It picks the clicked tag field, turns the delayed
 * handling off for that item while editing, and on exit optionally saves the tags, frees the edit
 * buffer and turns the handling back on.
 */
using TormeraComponents;
using SolneTor;
using Capture;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using InplaceEditManager;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace CytaRo
{
    public class CaptureAudioListBoxItem : WPFListBoxItem
    {
        public CaptureAudioListBoxItem() : base(false)
        {
        }

        /// <summary>
        /// Set in preview-down and consumed in preview-up; at most one of the two is true at a
        /// time.
        /// </summary>
        bool delayedLeftMouseDown = false;
        bool delayedLeftMouseDoubleClick = false;
        /// <summary>
        /// Starts out true; the in-place edit logic switches it off while the item is being edited
        /// and back on afterwards.
        /// </summary>
        bool enableFocusSelectionHandlingFeature = true;

        public bool EnableFocusSelectionHandlingFeature
        {
            get { return enableFocusSelectionHandlingFeature; }
            set { enableFocusSelectionHandlingFeature = value; }
        }

        /// <summary>
        /// Text runs are Inline elements, not Visuals, so the walk first climbs logical parents
        /// until it reaches a Visual. It then searches visual ancestors for a ButtonBase. True
        /// means the press started inside a button in the item template.
        /// </summary>
        protected bool isFromButton(RoutedEventArgs e)
        {
            DependencyObject visualSource = (DependencyObject)e.OriginalSource;
            while (visualSource != null && visualSource is Inline && !(visualSource is Visual))
            {
                visualSource = LogicalTreeHelper.GetParent(visualSource);
            }

            System.Windows.Controls.Primitives.ButtonBase button = GUIUtils.FindVisualAncestorByType<System.Windows.Controls.Primitives.ButtonBase>(visualSource);

            return (button != null);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!enableFocusSelectionHandlingFeature)
            {
                base.OnPreviewMouseLeftButtonDown(e);
            }
            else
            {
                // Both flags are cleared on every press, so a flag left from a press whose release
                // never arrived is not replayed.
                delayedLeftMouseDown = false;
                delayedLeftMouseDoubleClick = false;

                if (isFromButton(e))
                {
                    // Leaves the event unhandled and skips the base handling, so the button inside
                    // the item gets the click while the item does not change selection.
                    return;
                }

                // For the second press of a double click, the event is marked handled, so the base
                // selection handling does not run now; preview-up forwards it to the list box
                // instead.
                if (e.ClickCount > 1)
                {
                    // Delayed handling of double click. Das kommt daher, dass ggf. der Editiermodus geöffnet wird.
                    // Dazu muss aber die Item selektiert sein. Beim ersten Click wird jedoch das Item selektiert.
                    delayedLeftMouseDoubleClick = true;
                    e.Handled = true;
                }
                else if (IsSelected)
                {
                    // Delayed handling. Other approach does not work.
                    delayedLeftMouseDown = true;
                    e.Handled = true;
                }
                else
                {
                    // An unselected item is selected right away through the normal base handling.
                    base.OnPreviewMouseLeftButtonDown(e);
                }
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!enableFocusSelectionHandlingFeature)
            {
                base.OnMouseLeftButtonDown(e);
            }
            else
            {
                base.OnMouseLeftButtonDown(e);
            }
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (!enableFocusSelectionHandlingFeature)
            {
                base.OnPreviewMouseLeftButtonUp(e);
            }
            else if (delayedLeftMouseDown)
            {
                delayedLeftMouseDown = false;
                // Replays the held-back press by calling the base down handler with the release
                // event args; marking it handled stops the release from being processed further.
                base.OnMouseLeftButtonDown(e);
                e.Handled = true;
            }
            else if (delayedLeftMouseDoubleClick)
            {
                // Delayed handling of double click. Das kommt daher, dass ggf. der Editiermodus geöffnet wird.
                // Dazu muss aber die Item selektiert sein. Beim ersten Click wird jedoch das Item selektiert.
                delayedLeftMouseDoubleClick = false;
                // If the owner is not a CaptureAudioListBox, nothing is forwarded and the release
                // stays unhandled.
                CaptureAudioListBox parent = ItemsControl.ItemsControlFromItemContainer(this) as CaptureAudioListBox;
                if (parent != null)
                {
                    parent._OnMouseDoubleClick(this);
                    e.Handled = true;
                }
            }
            else
            {
                // Releases with no pending press follow the normal path.
                base.OnPreviewMouseLeftButtonUp(e);
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
        }
    }

    /// <summary>
    /// List box that produces CaptureAudioListBoxItem containers and exposes itself and its edit
    /// feature through the explicit ListBoxWithEditableItems members.
    /// </summary>
    public class CaptureAudioListBox : WPFListBox, ListBoxWithEditableItems
    {
        ListBox ListBoxWithEditableItems.getListBox()
        {
            return this;
        }

        ListBoxEditItemFeature ListBoxWithEditableItems.getListBoxEditItemFeature()
        {
            return ListBoxEditItemFeature;
        }

        protected ListBoxEditItemFeature listBoxEditItemFeature = null;
        /// <summary>
        /// Created on first access and reused after that, so every caller shares one edit feature
        /// instance.
        /// </summary>
        public ListBoxEditItemFeature ListBoxEditItemFeature
        {
            get
            {
                if (listBoxEditItemFeature == null)
                {
                    listBoxEditItemFeature = new ListBoxEditItemFeature(this, false);
                }
                return listBoxEditItemFeature;
            }
        }

        /// <summary>
        /// Every generated container is a CaptureAudioListBoxItem, so the delayed click logic
        /// applies to each row and double clicks can reach _OnMouseDoubleClick.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new CaptureAudioListBoxItem();
        }

        /// <summary>
        /// Empty here; a derived list box overrides it to react to double clicks forwarded from its
        /// items.
        /// </summary>
        public virtual void _OnMouseDoubleClick(CaptureAudioListBoxItem sender)
        {

        }
    }

    public class CaptureAudioListBoxControlInplaceEdit : ListBoxControlInplaceEdit
    {
        /// <summary>
        /// Adds nothing to the base in-place edit control beyond passing its arguments on.
        /// </summary>
        public CaptureAudioListBoxControlInplaceEdit(ListBoxWithEditableItems listBox, ListBoxControlInplaceEditBussinesLogic bussinessLogic) : base(listBox, bussinessLogic)
        {
            // Nothing to do but to call the base.
        }

        private bool IsDragDropInProgress(ListBox list)
        {
            return false;
        }
    }

    /// <summary>
    /// Implements the in-place edit rules for captured items; _capturedItem and _listBoxItem
    /// describe the single edit in progress and are null when none is active.
    /// </summary>
    public class CaptureAudioListBoxControlInplaceEditBussinesLogic : ListBoxControlInplaceEditBussinesLogic
    {
        private ListBoxWithEditableItems listBoxWithEditableItems;
        private ICaptureDataModel businessLogic = null;

        private ListBoxItem _listBoxItem = null;
        private CapturedItem _capturedItem = null;

        public CaptureAudioListBoxControlInplaceEditBussinesLogic(ListBoxWithEditableItems listBox, ICaptureDataModel businessLogic)
        {
            listBoxWithEditableItems = listBox;
            this.businessLogic = businessLogic;
        }

        #region ListBoxControlInplaceEditBussinesLogic Members

        /// <summary>
        /// True only when the whole chain down to the editable item exists and that item reports
        /// edit mode.
        /// </summary>
        bool ListBoxControlInplaceEditBussinesLogic.IsEditModeActive()
        {
            return _capturedItem != null && _capturedItem.EditableItem != null && _capturedItem.EditableItem.Item != null && _capturedItem.EditableItem.Item.IsEditItemMode;
        }

        bool ListBoxControlInplaceEditBussinesLogic.IsEditEnabled()
        {
            return true;
        }

        /// <summary>
        /// Returns false and changes no state when the clicked container has no CapturedItem as its
        /// data context.
        /// </summary>
        bool ListBoxControlInplaceEditBussinesLogic.EnterEdit(ListBoxEditItemModeEventArgs e, ref ListBoxItem item, ref string selectItem)
        {
            // Ist der Editiermodus erlaubt?
            CapturedItem ClickCapturedItem = e.ClickItem?.DataContext as CapturedItem;
            if (ClickCapturedItem == null)
            {
                return false;
            }

            // Editiere nun den gewünschten Mitschnitt
            _capturedItem = ClickCapturedItem;
            // Creates the edit buffer; EditableItem is read right after this, when the clicked
            // field is chosen and edit mode is entered.
            _capturedItem.InitEditableItem();

            item = (e != null ? e.ClickItem : listBoxWithEditableItems.getListBox().ItemContainerGenerator.ContainerFromItem(_capturedItem) as ListBoxItem);
            _listBoxItem = item;
            Point point = (e != null ? e.ClickPosition : new Point(0, 0));
            // The chosen field name goes back to the caller through the ref parameter, so the
            // editor can focus that tag.
            selectItem = inplaceTagsEditCtrlGetClickedConcept(_capturedItem.EditableItem, item, e.ItemName, point);
            // Turns off the delayed click handling, so clicks inside the editor reach its controls
            // directly; ExitInplaceEditMode turns it back on.
            if (item is CaptureAudioListBoxItem)
            {
                (item as CaptureAudioListBoxItem).EnableFocusSelectionHandlingFeature = false;
            }
            EnterInplaceEditMode();

            return true;
        }

        void ListBoxControlInplaceEditBussinesLogic.SaveAndExit()
        {
            ExitInplaceEditMode(true);
        }

        void ListBoxControlInplaceEditBussinesLogic.CancelEdit()
        {
            ExitInplaceEditMode(false);
        }
        #endregion

        /// <summary>
        /// An explicit control name wins: Separator maps to Artist and unknown names map to Title.
        /// Otherwise the click position decides. The lower half of the text block means Album. In
        /// the upper half, the width of the artist text plus " -" is the boundary between Artist
        /// and Title. For example, with a height of 40, a click at Y 15 falls in the upper half.
        /// With a measured width of 80, X 60 gives Artist and X 120 gives Title.
        /// </summary>
        private string inplaceTagsEditCtrlGetClickedConcept(CapturedInplaceEditableItem editableItem, ListBoxItem Item, string itemControlName, Point point)
        {
            // Get the text block control
            TextBlock textBlock = GUIUtils.FindVisualDescendantByType<TextBlock>(Item as DependencyObject);
            // With no text block to measure against, an empty string is returned as the field
            // name.
            if (textBlock == null)
            {
                // Should not happen!
                return "";
            }

            // Get the coordinates of the clicked point in relation to the text block control
            Point textBlockClickPoint = Item.TranslatePoint(point, textBlock);

            if (!string.IsNullOrEmpty(itemControlName))
            {
                switch (itemControlName)
                {
                    case "Artist":
                        return "Artist";
                    case "Separator":
                        return "Artist";
                    case "Title":
                        return "Title";
                    case "Album":
                        return "Album";
                    case "TrackNumber":
                        return "TrackNumber";
                    default:
                        return "Title";
                }
            }

            // Find the concept
            if (textBlockClickPoint.Y < textBlock.ActualHeight / 2)
            {
                // Artist or Title concept was edited
                if (!string.IsNullOrEmpty(editableItem.Artist))
                {
                    // When the artist is set but the title is empty, the whole upper line counts
                    // as the artist.
                    if (string.IsNullOrEmpty(editableItem.Title))
                    {
                        // Title is empty + artist is filled
                        return "Artist";
                    }

                    // Title and artist are filled
                    // Calculate width from Artist string to compare the x-position clicked. Append a seperator
                    Size calculatedSize = GUIUtils.MeasureString(textBlock, editableItem.Artist + " -");

                    if (textBlockClickPoint.X <= calculatedSize.Width)
                    {
                        // User clicks in the Artist string
                        return "Artist";
                    }
                    else
                    {
                        // User clicks in the Title string
                        return "Title";
                    }
                }

                // An empty artist sends any click on the upper line to Artist.
                return "Artist"; 
            }
            else
            {
                // Album concept was edited
                return "Album";
            }
        }

        #region private methods
        /// <summary>
        /// Does nothing when no edit buffer exists or nothing was changed. A track number that does
        /// not parse, such as "abc" or an empty string, is stored as 0. If writing the tags fails,
        /// an error box is shown with the main window title inserted into the message.
        /// </summary>
        internal void SaveTags()
        {
            if (!(_capturedItem != null && _capturedItem.EditableItem != null) || !_capturedItem.EditableItem.IsModified())
            {
                return;
            }

            TagsInformation tagsInfo = new TagsInformation();
            tagsInfo.Artist = _capturedItem.EditableItem.Artist;
            tagsInfo.Title = _capturedItem.EditableItem.Title;
            tagsInfo.Album = _capturedItem.EditableItem.Album;
            int trackNumber = 0;
            Int32.TryParse(_capturedItem.EditableItem.TrackNumber, out trackNumber);
            tagsInfo.TrackNumber = trackNumber;
            bool res = businessLogic.SetItemTags(_capturedItem, tagsInfo);
            if (!res)
            {
                string title = GUIUtils.GetStringResource("IDS_CAPTURE_AN_ErrorWritingTags_Title");
                string message = String.Format(GUIUtils.GetStringResource("IDS_CAPTURE_AN_ErrorWritingTags"), Application.Current.MainWindow.Title);

                MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Needs a current item with an edit buffer, as set up by EnterEdit; notifications are
        /// switched on before the item enters edit mode.
        /// </summary>
        internal void EnterInplaceEditMode()
        {
            _capturedItem.EditableItem.EnableNotifications = true;
            _capturedItem.IsEditItemMode = true;
        }

        /// <summary>
        /// Does nothing when no edit is active, so repeated save or cancel calls are harmless. Edit
        /// mode is cleared first. The tags are saved next, because SaveTags reads the edit buffer.
        /// Only after that does CleanupEditableItem free the buffer.
        /// </summary>
        internal void ExitInplaceEditMode(bool saveChanges)
        {
            if (_capturedItem == null)
            {
                return;
            }

            // Der Mitschnitt wird jetzt aus dem Editiermodus genommen
            _capturedItem.IsEditItemMode = false;

            if (saveChanges)
            {
                SaveTags();
            }

            // Gibt es nun noch den Editierpuffer frei
            _capturedItem.CleanupEditableItem();

            _capturedItem = null;

            // Gives the row its delayed click handling back and forgets it, ending the edit state.
            if (_listBoxItem is CaptureAudioListBoxItem) (_listBoxItem as CaptureAudioListBoxItem).EnableFocusSelectionHandlingFeature = true;
            _listBoxItem = null;
        }
        #endregion
    }
}
