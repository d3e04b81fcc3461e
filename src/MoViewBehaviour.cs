/*
 * Attaches drag-and-drop, type-to-select and item-button handling to WPF elements registered
 * through the static methods, keeping one behaviour instance per element in a shared dictionary.
 * Each instance holds a ViewInfo with its element, the view interface that maps events to items,
 * and the business logic that supplies dragged files and receives drops and item actions. Elements
 * registered with a view get mouse, key and button handlers, while elements registered only as
 * drop targets get just the drop handlers. A drag starts with a left-button press over an item and
 * begins once the mouse moves past the system drag distance. A drop target is highlighted with a
 * brush adorner, and the drop is forwarded with its file paths. Entering in-place edit mode
 * detaches the mouse and drop handlers until edit mode is left again.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.BaseServices;
using BelsaTra.BaseServices.DebugUtils;
using TormeraComponents;
using MOP;

namespace CytaRo
{
    /// <summary>
    /// Handles Drag and Drop for registered views
    /// </summary>
    public class MoViewBehaviour
    {
        #region declarations

        /// <summary>
        /// Shared by every instance. initContextMenu loads it from the application resources on its
        /// first call and leaves it unchanged on later calls.
        /// </summary>
        private static ContextMenu moContextMenu;

        /// <summary>
        /// Holds one behaviour per registered element. A second registration for an element already
        /// present is ignored, so the first registration's settings stay in force.
        /// </summary>
        protected static Dictionary<FrameworkElement, MoViewBehaviour> behaviours = new Dictionary<FrameworkElement, MoViewBehaviour>();

        /// <summary>
        /// Set when a drag actually starts in OnPreviewMouseMove and cleared only by the next
        /// left-button release.
        /// </summary>
        protected bool isDragAndDropInProgress = false;
        protected bool iIsInplaceEditMode = false;
        /// <summary>
        /// Item under the pointer at the left-button press. While it is null no drag can start, and
        /// it is cleared as soon as a drag begins or the button is released.
        /// </summary>
        protected UVItemViewModel draggedItem = null;
        /// <summary>
        /// Computed in OnDragEnter and read by each later drop-effect update until the next enter.
        /// </summary>
        protected bool filesDropAllowed = false;
        /// <summary>
        /// Element currently highlighted during a drag. When it is null, setDropEffects reports
        /// that no drop is possible.
        /// </summary>
        protected FrameworkElement adornedElement = null;
        protected ViewInfo viewInfo;
        protected Adorner adorner;
        /// <summary>
        /// Pointer position at the left-button press, relative to the view. It is the origin for
        /// the drag-distance test.
        /// </summary>
        protected Point startDragPoint;
        private static RoutedEventHandler moContextMenuClickHandler = null;

        /// <summary>
        /// Registration data for one element. Its view is null for elements registered through
        /// registerDropTarget.
        /// </summary>
        protected class ViewInfo
        {
            public FrameworkElement element;
            public MoView viewType;
            public IMoTabBusinessLogic businessLogic;
            public IMoView view;
            public bool allowDrop;
            /// <summary>
            /// Passed with each drop to onDropFilesOnView along with the view type.
            /// </summary>
            public EActionFrom from;

            public ViewInfo(FrameworkElement element, MoView viewType, IMoTabBusinessLogic businessLogic, IMoView view, bool allowDrop, EActionFrom from)
            {
                this.element = element;
                this.viewType = viewType;
                this.businessLogic = businessLogic;
                this.view = view;
                this.allowDrop = allowDrop;
                this.from = from;
            }
        }
        #endregion // declarations

        #region Register and enter modes
        public static void registerView(FrameworkElement element, MoView viewType, IMoTabBusinessLogic businessLogic,
            IMoView view, bool allowDrop, EActionFrom from)
        {
            if (!behaviours.ContainsKey(element))
            {
                ViewInfo info = new ViewInfo(element, viewType, businessLogic, view, allowDrop, from);
                MoViewBehaviour behavior = new MoViewBehaviour(info);
                behaviours.Add(element, behavior);
            }
        }

        /// <summary>
        /// Registers a drop-only target with no view. Clz and Lerusa map to the matching view types
        /// and any other value maps to MoView.Other, which OnDragEnter always accepts. Clz and
        /// Lerusa targets accept files only while that import/export flag is enabled.
        /// </summary>
        public static void registerDropTarget(FrameworkElement element, IMoTabBusinessLogic businessLogic, EImportExport importExport, EActionFrom from)
        {
            MoView vType;
            switch (importExport)
            {
            case EImportExport.Clz:
                vType = MoView.Clz;
                break;
            case EImportExport.Lerusa:
                vType = MoView.Lerusa;
                break;
            default:
                vType = MoView.Other;
                break;
            }
            registerView(element, vType, businessLogic, null, /*allowDrop*/ true, from);
        }
        /// <summary>
        /// The handler is called for a change to any property of the global information object, not
        /// only one property.
        /// </summary>
        public static void registerIsShowCoverPropertyChanged(PropertyChangedEventHandler handler)
        {
            GlobalInformation.Instance.PropertyChanged += handler;
        }
        /// <summary>
        /// Does nothing for an element that was never registered.
        /// </summary>
        public static void enterInplaceEditModeForView(FrameworkElement element, bool enter)
        {
            MoViewBehaviour behavior = null;
            bool exists = behaviours.TryGetValue(element, out behavior);
            if (exists)
                behavior.IsInplaceEditMode = enter;
        }
        /// <summary>
        /// Returns false for an element that was never registered.
        /// </summary>
        public static bool isDragAndDropInProgressForView(FrameworkElement element)
        {
            MoViewBehaviour behavior = null;
            bool exists = behaviours.TryGetValue(element, out behavior);
            if (!exists)
                return false;
            return behavior.IsDragAndDropInProgress();
        }
        public static void initContextMenu()
        {
            if (null == moContextMenu)
                moContextMenu = (ContextMenu)GUIUtils.GetResource("moContextMenu");
        }

        /// <summary>
        /// Private, so instances are created only by registerView. The key and button handlers need
        /// the view to resolve items, so drop-only targets skip them.
        /// </summary>
        private MoViewBehaviour(ViewInfo viewInfo)
        {
            this.viewInfo = viewInfo;
            if (null != viewInfo.view)
            {
                viewInfo.element.PreviewKeyDown += OnPreviewKeyDown;
                viewInfo.element.AddHandler(Button.ClickEvent, new RoutedEventHandler(OnItemButtonClicked));
            }

            EnableDragAndDrop();
        }

        public bool IsDragAndDropInProgress()
        {
            return isDragAndDropInProgress;
        }

        /// <summary>
        /// Turning edit mode on detaches the mouse and drop handlers so no drag starts while
        /// editing. The early return on an unchanged value stops handlers from being attached
        /// twice, which would make each event run its handler twice.
        /// </summary>
        public bool IsInplaceEditMode
        {
            get { return iIsInplaceEditMode; }
            set
            {
                if (iIsInplaceEditMode == value)
                    return; // No change
                iIsInplaceEditMode = value;
                if (iIsInplaceEditMode)
                    DisableDragAndDrop();
                else
                    EnableDragAndDrop();
            }
        }

        protected void EnableDragAndDrop()
        {
            // The mouse handlers need the view to find the pressed item, so they are attached only
            // when there is a view.
            if (null != viewInfo.view)
            {
                viewInfo.element.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
                viewInfo.element.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
                viewInfo.element.PreviewMouseMove += OnPreviewMouseMove;
            }
            viewInfo.element.AllowDrop = viewInfo.allowDrop;
            if (viewInfo.allowDrop)
            {
                viewInfo.element.DragEnter += OnDragEnter;
                viewInfo.element.DragOver += OnDragOver;
                viewInfo.element.QueryContinueDrag += QueryContinueDragEventHandler;
                viewInfo.element.DragLeave += OnDragLeave;
                viewInfo.element.Drop += OnDrop;
            }
        }

        /// <summary>
        /// Mirrors EnableDragAndDrop: it removes the handlers that method attaches, under the same
        /// conditions.
        /// </summary>
        protected void DisableDragAndDrop()
        {
            if (null != viewInfo.view)
            {
                viewInfo.element.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
                viewInfo.element.PreviewMouseLeftButtonUp -= OnPreviewMouseLeftButtonUp;
                viewInfo.element.PreviewMouseMove -= OnPreviewMouseMove;
            }
            viewInfo.element.AllowDrop = viewInfo.allowDrop;
            if (viewInfo.allowDrop)
            {
                viewInfo.element.DragEnter -= OnDragEnter;
                viewInfo.element.DragOver -= OnDragOver;
                viewInfo.element.QueryContinueDrag -= QueryContinueDragEventHandler;
                viewInfo.element.DragLeave -= OnDragLeave;
                viewInfo.element.Drop -= OnDrop;
            }
        }

        /// <summary>
        /// Handles Click events that bubble up from buttons inside items, choosing the action by
        /// the type of the source control. The view maps each click to its item, and a click that
        /// maps to no item is ignored.
        /// </summary>
        protected void OnItemButtonClicked(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is MoViewCheckBox)
            {
                UVItemViewModel item = viewInfo.view.getUVItemViewModel(e);
                if (null != item)
                {
                    viewInfo.businessLogic.onViewItemCheckChanged(item);
                }
            }
            else if (e.OriginalSource is MoItemDuplicatesButton)
            {
                UVItemViewModel item = viewInfo.view.getUVItemViewModel(e);
                if (null != item)
                {
                    MoDuplicatesDialog.manageDuplicates(item);
                }
            }

            // This test is separate from the chain above. The cast requires the business logic to
            // implement IMopBusinessLogic and throws InvalidCastException otherwise.
            if (e.OriginalSource is MoItemMovieTagsButton)
            {
                UVItemViewModel item = viewInfo.view.getUVItemViewModel(e);
                if (null != item)
                {
                    ((IMopBusinessLogic)viewInfo.businessLogic).autotagMovie(item);
                }
            }
        }

        /// <summary>
        /// True while Alt, Control or Shift is held. The Windows key is not counted.
        /// </summary>
        public static bool existKeyboardModifiers()
        {
            return ((Keyboard.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control | ModifierKeys.Shift)) != 0);
        }

        /// <summary>
        /// Type-to-select: a printable key moves the selection to the next item that
        /// findNextItemStartingWithStr matches for that character, searching from the current
        /// selection.
        /// </summary>
        protected void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (existKeyboardModifiers())
                return;
            // Stays empty if the conversion throws, which then fails the length test below.
            string keyStr = string.Empty;
            try
            {
                KeyConverter keyConverter = new KeyConverter();
                keyStr = keyConverter.ConvertToString(e.Key);
            }
            catch (Exception)
            {
                // Key cannot be converted to a string
            }

            // Only single-character key names qualify, so a letter key such as A passes while
            // names like Enter or Tab are skipped. The Modifiers == 0 test also rules out the
            // Windows key. The event is marked handled only when an item matches, so other keys
            // still reach the view.
            if (!IsInplaceEditMode && ((Keyboard.Modifiers == 0) && (keyStr.Length == 1)))
            {
                UVItemListViewModel items = viewInfo.view.getItems();
                UVItemViewModel item = items.findNextItemStartingWithStr(viewInfo.view.getSelectedItem(), keyStr);
                if (null != item)
                {
                    viewInfo.view.setSelectedItem(item);
                    e.Handled = true;
                }
            }
        }

        #endregion // Register and enter modes

        #region Drag and Drop
        /// <summary>
        /// Builds one data object that can carry real file paths in the standard FileDrop format
        /// and MOP file paths under the custom format key below, in any combination. If the
        /// business logic returns neither list, no drag starts. DragDrop.DoDragDrop runs the whole
        /// drag and returns when it ends, and it offers copy only.
        /// </summary>
        protected void doDrag(MouseEventArgs e)
        {
            DataObject dragData = null;
            string[] files = viewInfo.businessLogic.getDraggedRealFiles(viewInfo.viewType);
            if (null != files)
            {
                if (null == dragData)
                    dragData = new DataObject();
                dragData.SetData(DataFormats.FileDrop, files);
            }
            string[] mopFiles = viewInfo.businessLogic.getDraggedMOPFiles(viewInfo.viewType);
            if (null != mopFiles)
            {
                if (null == dragData)
                    dragData = new DataObject();
                dragData.SetData("{DD1A23AC-52C5-4C01-9F75-AB8FC636B769}", mopFiles);
            }
            if (null != dragData)
            {
                DragDrop.DoDragDrop(viewInfo.element, dragData, DragDropEffects.Copy);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Positions are taken relative to the view. If the view is not an input element, the
        /// method returns false with a zero point, which stops the mouse handling.
        /// </summary>
        protected bool getMousePosition(MouseEventArgs e, out Point pos)
        {
            pos = new Point();
            IInputElement pInput = viewInfo.view as IInputElement;
            if (null == pInput)
                return false; // Current UV is not input element
            pos = e.GetPosition(pInput);
            return true;
        }

        protected void setFocus()
        {
            IInputElement pInput = viewInfo.view as IInputElement;
            if (null == pInput)
                return; // Current UV is not input element
            pInput.Focus();
        }

        /// <summary>
        /// Clears any previous item first, so a press outside every item leaves draggedItem null
        /// and no drag can follow. Focus moves to the view only when the press hits an item.
        /// </summary>
        protected void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            draggedItem = null;
            if (!getMousePosition(e, out startDragPoint))
                return;
            if (null != viewInfo.view)
                draggedItem = viewInfo.view.getUVItemViewModel(e);
            if (null != draggedItem)
                setFocus();
        }

        protected void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            draggedItem = null;
            isDragAndDropInProgress = false;
        }

        /// <summary>
        /// Starts a drag when the button is still down and the pointer has moved past the system
        /// minimum on either axis. For example, with a minimum of 4, a move from (10,10) to (15,11)
        /// gives |diff.X| = 5 and starts the drag.
        /// </summary>
        protected void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (null == draggedItem)
                return;

            Point currentMousePos;
            if (!getMousePosition(e, out currentMousePos))
                return;

            Vector diff = startDragPoint - currentMousePos;

            if (e.LeftButton == MouseButtonState.Pressed && (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                // Cleared before the drag so that moves during or after it cannot start a second
                // drag from the same press.
                draggedItem = null;
                isDragAndDropInProgress = true;
                doDrag(e);
            }
        }

        /// <summary>
        /// Copy is shown only when the view type accepts files and a target element is highlighted.
        /// Hovering the selected item or a non-file item therefore shows no drop.
        /// </summary>
        protected void setDropEffects(DragEventArgs e)
        {
            e.Effects = (filesDropAllowed && (null != adornedElement)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// For a ColumnTreeViewItem the highlight takes the size of the Border that
        /// GUIUtils.FindVisualChild finds inside it, not the size of the whole item. The rectangle
        /// always starts at (0,0) in the adorned element's own coordinates.
        /// </summary>
        protected Rect GetChildRectangle(FrameworkElement element)
        {
            // Find adorned child of the tree view item
            ColumnTreeViewItem tvItem = element as ColumnTreeViewItem;
            if (null != tvItem)
            {
                FrameworkElement pAdornedChild = GUIUtils.FindVisualChild<Border>(tvItem);
                if (null != pAdornedChild)
                    element = pAdornedChild;
            }
            return new Rect(new Point(0, 0), new Size(element.RenderSize.Width, element.RenderSize.Height));

        }

        protected AdornerLayer getAdornerLayer()
        {
            return AdornerLayer.GetAdornerLayer(viewInfo.element);
        }

        protected SolidColorBrush getAdornerBrush()
        {
            SolidColorBrush pBrush = GUIUtils.GetResource("RS_Brush_DnD_ToLocal") as SolidColorBrush;
            return pBrush;
        }

        /// <summary>
        /// Picks the element to highlight: for a view, the element the view finds under the
        /// pointer, and for a drop-only target, the registered element itself. It returns null for
        /// the selected item, for the all/other item and for any item template other than Root,
        /// Folder and File. An element whose DataContext is not an item view model is returned as
        /// it is.
        /// </summary>
        protected FrameworkElement getAdornedElement(RoutedEventArgs e)
        {
            FrameworkElement pElement = null;
            if (null != viewInfo.view)
                pElement = viewInfo.view.getAdornedElement(e);
            else
                pElement = viewInfo.element;
            if (null == pElement)
                return null;
            // Do not Adorn selected item
            UVItemViewModel uvItem = pElement.DataContext as UVItemViewModel;
            if (null != viewInfo.view)
            {
                UVItemViewModel selectItem = viewInfo.view.getSelectedItem();
                if ((null != selectItem) && (uvItem == selectItem))
                    return null;
            }
            // Adorn only real items
            if (null != uvItem)
            {
                if (uvItem.IsAllOrOtherItem)
                    return null;
                bool del = false;
                switch (uvItem.ItemTemplate)
                {
                case UVItemViewModel.ItemTemplateType.Root:
                case UVItemViewModel.ItemTemplateType.Folder:
                case UVItemViewModel.ItemTemplateType.File:
                    del = true;
                    break;
                case UVItemViewModel.ItemTemplateType.Action:
                case UVItemViewModel.ItemTemplateType.AddTag:
                case UVItemViewModel.ItemTemplateType.Tag:
                    del = false;
                    break;
                default:
                    del = false;
                    break;
                }
                if (!del)
                    return null;
            }
            return pElement;
        }

        /// <summary>
        /// Keeps at most one highlight: the old adorner is removed before a new target is chosen,
        /// and nothing is added when no element qualifies.
        /// </summary>
        protected void addAdorner(RoutedEventArgs e)
        {
            removeAdorner();
            adornedElement = getAdornedElement(e);
            if (null == adornedElement)
                return;
            adorner = new BrushAdorner(adornedElement, getAdornerBrush(), GetChildRectangle(adornedElement));
            getAdornerLayer().Add(adorner);
        }

        /// <summary>
        /// After the first call, repeated calls do nothing until a new adorner is added.
        /// </summary>
        protected void removeAdorner()
        {
            if (null == adorner)
                return;
            getAdornerLayer().Remove(adorner);
            adorner = null;
        }

        /// <summary>
        /// Decides once per enter whether this view accepts files. List and structure views and
        /// Other always accept them. Clz and Lerusa accept them only when their flag is set in
        /// ImportExportEnabledDragDrop, so with only Clz enabled a Lerusa target refuses. A view
        /// registered without allowDrop refuses all files.
        /// </summary>
        protected void OnDragEnter(object sender, DragEventArgs e)
        {
            if (!viewInfo.allowDrop)
            {
                filesDropAllowed = false;
            }
            else
            {
                EImportExport importExportAllowed = viewInfo.businessLogic.getViewModel().ImportExport.ImportExportEnabledDragDrop;
                switch (viewInfo.viewType)
                {
                case MoView.ProcessingList:
                case MoView.Output:
                case MoView.CardList:
                case MoView.Structure:
                case MoView.FileList:
                case MoView.MPList:
                    filesDropAllowed = true;
                    break;
                case MoView.Clz:
                    filesDropAllowed = (importExportAllowed & EImportExport.Clz) != 0;
                    break;
                case MoView.Lerusa:
                    filesDropAllowed = (importExportAllowed & EImportExport.Lerusa) != 0;
                    break;
                case MoView.Other:
                    filesDropAllowed = true;
                    break;
                default:
                    filesDropAllowed = false;
                    break;
                }
            }

            if (filesDropAllowed)
                addAdorner(e); // Adorn item regardless of drop effects
            setDropEffects(e);

        }

        /// <summary>
        /// Only reapplies the effect decided at the last enter; the highlight is not recomputed
        /// while the pointer moves.
        /// </summary>
        protected void OnDragOver(object sender, DragEventArgs e)
        {
            setDropEffects(e);
        }

        /// <summary>
        /// Pressing Escape during the drag cancels it.
        /// </summary>
        protected void QueryContinueDragEventHandler(object sender, System.Windows.QueryContinueDragEventArgs e)
        {
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
                e.Handled = true;
            }
        }

        protected void OnDragLeave(object sender, DragEventArgs e)
        {
            removeAdorner();
        }

        /// <summary>
        /// Focus is set and the highlight removed even when nothing usable is dropped. MOP paths
        /// take priority, and plain file paths are used only when there are none. A drop carrying
        /// neither kind is ignored. The target item is null for drop-only targets, which have no
        /// view.
        /// </summary>
        protected void OnDrop(object sender, DragEventArgs e)
        {
            setFocus();
            removeAdorner();
            string[] dropItems = GenUtils.GetDragMOPFilePaths(e.Data);
            if (null == dropItems)
                dropItems = GenUtils.GetDragFilePaths(e.Data);
            if (null == dropItems) // No files dropped, do not handle drop
                return;

            UVItemViewModel targetItem = null;
            if (null != viewInfo.view)
            {
                targetItem = viewInfo.view.getUVItemViewModel(e);
            }

            viewInfo.businessLogic.onDropFilesOnView(viewInfo.viewType, dropItems, targetItem, viewInfo.from);
        }

        #endregion // Drag and Drop
    }
}
