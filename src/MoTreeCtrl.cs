/*
 * A column tree view for tab views, together with its item container and a helper that keeps tree
 * selection in step with an attached SelectedItem property. MoTreeCtrl is connected by init to a
 * view type, the business logic and a tree view model. init also creates a play list adapter,
 * which selection, focus, the Return key and double clicks then drive, and it completes the
 * overlay command menu. MoTreeViewItem swallows the second press of a double click and, on button
 * up, forwards it to the owning tree. MoTreeViewHelper keeps one behavior per tree; each behavior
 * mirrors selection into the attached property and, when the property changes, walks an index path
 * from the view model to select the target item.
 */
using log4net;
using MOP;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;


namespace CytaRo
{
    /// <summary>
    /// Represents an item of MoTreeViewItem
    /// </summary>
    /// <remarks>
    /// Implements the <see cref="BelsaTra.RSControls.ColumnTreeViewItem" />
    /// </remarks>
    public class MoTreeViewItem : ColumnTreeViewItem
    {
        /// <summary>
        /// Child containers are MoTreeViewItem as well, so the mouse overrides below apply at every
        /// depth of the tree.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MoTreeViewItem();
        }
        protected override bool IsItemItsOwnContainerOverride(
            object item)
        {
            return item is MoTreeViewItem;
        }

        /// <summary>
        /// Set when a button down has a ClickCount above one. The next button up then calls the
        /// tree's double-click action instead of the base handling.
        /// </summary>
        private bool delayedLeftMouseDoubleClick = false;

        /// <summary>
        /// Raises the <see cref="E:PreviewMouseLeftButtonDown" /> event.
        /// </summary>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // A plain click without modifier keys first resets the state held by
            // MoTormeraConceptUtils.
            if(MoViewBehaviour.existKeyboardModifiers() == false) MoTormeraConceptUtils.resetConcept();

            delayedLeftMouseDoubleClick = false;
            // The second press of a double click is marked handled and not passed to the base, so
            // it is not processed as an ordinary selection click.
            if (e.ClickCount > 1)
            {
                delayedLeftMouseDoubleClick = true;
                e.Handled = true;
            }
            else
            {
                base.OnPreviewMouseLeftButtonDown(e);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (MoViewBehaviour.existKeyboardModifiers() == false)
            {
                // The DataContext is cast directly to UVItemViewModel. With modifier keys held,
                // the all-item flag is cleared instead.
                UVItemViewModel itemVM = (UVItemViewModel)this.DataContext;
                MoTabHolder.ClickedOnAllItem = itemVM.IsAllItem;
            }
            else
            {
                MoTabHolder.ClickedOnAllItem = false;
            }

            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (delayedLeftMouseDoubleClick)
            {
                delayedLeftMouseDoubleClick = false;

                // If the container is not hosted by a MoTreeCtrl, the flag is still cleared but
                // the event is not marked handled.
                MoTreeCtrl treeView = ItemsControl.ItemsControlFromItemContainer(this) as MoTreeCtrl;

                if (treeView != null)
                {
                    treeView.OnMoMouseDoubleClick(this);
                    e.Handled = true;
                }
            }
            else
            {
                base.OnPreviewMouseLeftButtonUp(e);
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
        }
    }

    /// <summary>
    /// Tree control for Genres, Folders, Playlists and Artist roots
    /// </summary>
    /// <remarks>
    /// Implements the <see cref="BelsaTra.RSControls.ColumnTreeView" />
    /// Implements the <see cref="IMoView" />
    /// </remarks>
    public class MoTreeCtrl : ColumnTreeView, IMoViewGui, IMoView
    {
        protected MoView viewType;
        protected IMoTabBusinessLogic businessLogic;

        protected UVTreeViewModel viewModel;
        /// <summary>
        /// Set in init and used by key, double-click, focus and selection handling.
        /// </summary>
        private PlayListForMoTreeImpl playListImpl;
        /// <summary>
        /// Passed to registerView in init. It stays EAF_UNDEFINED unless it is set before init
        /// runs.
        /// </summary>
        protected EActionFrom from = EActionFrom.EAF_UNDEFINED;

        public MoTreeCtrl()
        {
            this.Loaded += OnLoaded;
            // The menu is created here, but it gets its business logic, view type and play list
            // only in init.
            OverlayHelper.SetOverlayCommandMenu(this, new CommandMenuMop());
            OverlayHelper.SetHorizontalAlignment(this, HorizontalAlignment.Right);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MoTreeViewItem();
        }
        protected override bool IsItemItsOwnContainerOverride(
            object item)
        {
            return item is MoTreeViewItem;
        }

        /// <summary>
        /// Must run before the tree is used. It sets the data context, registers the tree as the
        /// view GUI and with the view behaviour, creates the play list adapter, and completes the
        /// overlay menu created in the constructor.
        /// </summary>
        public void init(MoView viewType, IMoTabBusinessLogic businessLogic, UVTreeViewModel viewModel)
        {
            this.viewType = viewType;
            this.businessLogic = businessLogic;
            this.viewModel = viewModel;
            this.DataContext = viewModel;

            businessLogic.setViewGui(viewType, this, ViewDisplayType.VDT_TREE_CTRL);
            MoViewBehaviour.registerView(this, viewType, businessLogic, this, true, from);

            playListImpl = new PlayListForMoTreeImpl(this, businessLogic);
            // The adapter leaves keyboard focus handling to the tree.
            playListImpl.dontHandleKeyboardFocus = true;
            // The same adapter is registered as the global player play list for this view type.
            businessLogic.setGlobalPlayerPlayList(viewType, ViewDisplayType.VDT_TREE_CTRL, playListImpl);

            CommandMenuMop menu = OverlayHelper.GetOverlayCommandMenu(this) as CommandMenuMop;
            menu.BusinessLogic = businessLogic;
            menu.ViewType = viewType;
            menu.PlayList = playListImpl;
        }

        protected void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Registers the selection behavior for this tree on load. attachTreeView ignores
            // repeated calls for the same tree.
            MoTreeViewHelper.attachTreeView(this);
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            using(new ScopedTraceNET("MoTreeCtrl.OnSelectedItemChanged"))
			{
				base.OnSelectedItemChanged(e);

				// Before init, selection changes reach only the base handler.
				if (this.businessLogic != null)
				{
					// Order matters: the play list learns of the selection first, then the current
					// object is set, and only then is the business logic notified.
					this.playListImpl.onSelectionChanged();
					this.playListImpl.SetCurrentMOPObject();
					this.businessLogic.onViewSelectedItemChanged(this.viewType);
				}
			}
        }

        public void onGotFocus()
        {
            if (playListImpl != null)
            {
                playListImpl.applyCurrentSelection();
                playListImpl.SetCurrentMOPObject();
            }

            if (businessLogic != null) businessLogic.onViewGotFocus(viewType);
        }

        /// <summary>
        /// Keyboard focus is handled only through onGotFocus; the base handler is not called.
        /// </summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            onGotFocus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Return toggles play or stop for the current selection and is not passed on to the
            // base key handling.
            if (e.Key == Key.Return)
            {
                playListImpl.togglePlayStopCurrentSelection();
            }
            else base.OnKeyDown(e);
        }

        public void OnMoMouseDoubleClick(MoTreeViewItem sender)
        {
            playListImpl.togglePlayStopCurrentSelection();
        }

        /// <summary>
        /// Empty override: releasing the right button runs no base handling.
        /// </summary>
        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
        }

        void IMoViewGui.redraw()
        {
            viewModel.Items.update();
        }

        void IMoViewGui.setFocus()
        {
            this.Focus();
        }

        /// <summary>
        /// Trees take no action when their items change or when asked to scroll to the top.
        /// </summary>
        void IMoViewGui.itemsChanged()
        {
            ;
        }

        void IMoViewGui.scrollToTop()
        {
            ;
        }

        public UVItemListViewModel getItems()
        {
            return viewModel.Items;
        }

        public UVItemViewModel getSelectedItem()
        {
            return viewModel.SelectedItem;
        }

        public void setSelectedItem(UVItemViewModel item)
        {
            viewModel.SelectedItem = item;
        }

        /// <summary>
        /// Finds the tree item that contains the event's original source and returns its Header as
        /// the view model. Returns null when the source is not inside a tree item.
        /// </summary>
        public UVItemViewModel getUVItemViewModel(RoutedEventArgs e)
        {
            TreeViewItem item = GUIUtils.FindVisualAncestorByType<TreeViewItem>(e.OriginalSource as DependencyObject);
            if (item != null)
            {
                UVItemViewModel itemModel = (UVItemViewModel)item.Header;
                return itemModel;
            }
            return null;
        }

        /// <summary>
        /// Tree views supply no adorned element.
        /// </summary>
        public FrameworkElement getAdornedElement(RoutedEventArgs e)
        {
            return null;
        }
    }

    public static class MoTreeViewHelper
    {
        /// <summary>
        /// NewTreeItem is set on elements inside tree items. SelectedItem is set on a MoTreeCtrl
        /// and drives that tree's selection through its behavior.
        /// </summary>
        public static readonly DependencyProperty NewTreeItemProperty = DependencyProperty.RegisterAttached("NewTreeItem", typeof(object), typeof(MoTreeViewHelper), new UIPropertyMetadata(null, NewTreeItemAttached));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.RegisterAttached("SelectedItem", typeof(object), typeof(MoTreeViewHelper), new UIPropertyMetadata(null, SelectedItemPropertyChanged));

        /// <summary>
        /// Holds one behavior per tree, keyed by the control. Entries are added only by
        /// attachTreeView.
        /// </summary>
        private static Dictionary<DependencyObject, MoTreeViewSelectedItemBehavior> behaviors = new Dictionary<DependencyObject, MoTreeViewSelectedItemBehavior>();

        public static void SetNewTreeItem(DependencyObject depObj, object obj)
        {
            depObj.SetValue(NewTreeItemProperty, obj);
        }

        public static object GetNewTreeItem(DependencyObject depObj)
        {
            return depObj.GetValue(NewTreeItemProperty);
        }

        /// <summary>
        /// Selects the enclosing tree item when it shows the view model's selected item. A value
        /// that is not a UVTreeViewModel, or an element with no ColumnTreeViewItem ancestor, is
        /// ignored.
        /// </summary>
        private static void NewTreeItemAttached(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            UVTreeViewModel viewModel = e.NewValue as UVTreeViewModel;
            if (viewModel == null) return;

            ColumnTreeViewItem item = GUIUtils.FindVisualAncestorByType<ColumnTreeViewItem>(obj);
            if (item == null) return;
            if ((viewModel.SelectedItem != null) && (item.DataContext == viewModel.SelectedItem)) item.IsSelected = true;
        }

        public static void SetSelectedItem(
            MoTreeCtrl treeView,
            object obj)
        {
            treeView.SetValue(
                SelectedItemProperty,
                obj);
        }

        public static object GetSelectedItem(
            MoTreeCtrl treeView)
        {
            return treeView.GetValue(SelectedItemProperty);
        }

        public static void attachTreeView(MoTreeCtrl treeView)
        {
            // The ContainsKey check means only the first call for a tree creates a behavior and
            // subscribes it to selection changes.
            if (behaviors.ContainsKey(treeView) == false) behaviors.Add(treeView, new MoTreeViewSelectedItemBehavior(treeView));
        }

        private static void SelectedItemPropertyChanged(
            DependencyObject obj,
            DependencyPropertyChangedEventArgs e)
        {
            // Changes on objects other than MoTreeCtrl are ignored. The tree is attached first so
            // the dictionary lookup below always finds a behavior.
            MoTreeCtrl treeView = obj as MoTreeCtrl;
            if (treeView == null) return;
            attachTreeView(obj as MoTreeCtrl);

            MoTreeViewSelectedItemBehavior behavior = behaviors[obj];
            behavior.SetTreeViewSelectedItem(e.NewValue);
        }

        private class MoTreeViewSelectedItemBehavior
        {
            private readonly MoTreeCtrl _treeView;

            public MoTreeViewSelectedItemBehavior(
                MoTreeCtrl treeView)
            {
                _treeView = treeView;
                _treeView.SelectedItemChanged +=
                    OnSelectedItemChanged;
            }

            /// <summary>
            /// Selects or deselects the container of item by following the index path from the view
            /// model, one level at a time. For a path [2, 0], it brings index 2 into view among the
            /// root containers and takes that container. It then does the same for index 0 inside
            /// it, and finally sets IsSelected on that last container. A missing panel, an
            /// out-of-range index or a container that never appears ends the walk without changing
            /// selection.
            /// </summary>
            private void SetTreeViewSelectedItem(UVItemViewModel item, bool selected)
            {
                UVTreeViewModel viewModel = (UVTreeViewModel)_treeView.DataContext;
                List<int> path = viewModel.getItemPath(item);
                // A null path means the view model cannot locate the item, so nothing changes.
                if (path == null) return;

                ItemsControl currentItemsControl = _treeView;

                for (int i = 0; i < path.Count; i++ )
                {
                    bool found = false;
                    int index = path[i];

                    MyVirtualizingStackPanel panel = GUIUtils.FindVisualChild<MyVirtualizingStackPanel>(currentItemsControl);
                    if (panel != null && index >= 0 && index < currentItemsControl.Items.Count)
                    {
                        ItemsControl nextItemsControl = null;

                        // Each attempt brings the index into view again and reads the container
                        // inside a synchronous Send-priority dispatcher call. After ten attempts
                        // the loop stops, and nextItemsControl may still be null.
                        int i2 = 10; //MAX-Repeats for invoking
                        while (nextItemsControl == null)
                        {
                            found = true;
                            panel.BringIntoView(index);

                            _treeView.Dispatcher.Invoke(
                                DispatcherPriority.Send, new DispatcherOperationCallback(delegate
                                {
                                    nextItemsControl = (ItemsControl)currentItemsControl.ItemContainerGenerator.ContainerFromIndex(index);
                                    return null;
                                }), null);
                            i2--;
                            if (i2 <= 0) break;
                        }
                        currentItemsControl = nextItemsControl;
                    }

                    // found stays false when the level has no virtualizing panel or the index is
                    // out of range.
                    if(found == false || currentItemsControl == null)
                    {
                        return;
                    }
                }

                TreeViewItem lastItem = currentItemsControl as TreeViewItem;

                if (lastItem != null)
                {
                    lastItem.IsSelected = selected;
                }
            }

            /// <summary>
            /// Applies a new value of the attached SelectedItem. It deselects the tree's current
            /// selection and then selects obj. The tree's SelectedItemChanged handler is detached
            /// meanwhile, so these changes are not written back into the property. A value equal to
            /// the current selection returns at once.
            /// </summary>
            internal void SetTreeViewSelectedItem(object obj)
            {
                if (_treeView.SelectedItem == obj) return;

                _treeView.SelectedItemChanged -= OnSelectedItemChanged;

                if (_treeView.SelectedItem != obj)
                {
                    if (_treeView.SelectedItem != null)
                    {
                        SetTreeViewSelectedItem(_treeView.SelectedItem as UVItemViewModel, false);
                    }
                }

                if (obj != null)
                {
                    SetTreeViewSelectedItem(obj as UVItemViewModel, true);
                }

                _treeView.SelectedItemChanged += OnSelectedItemChanged;
            }

            /// <summary>
            /// A selection made in the tree itself is written into the attached property. The
            /// change callback then finds the tree's selection equal to the new value and returns
            /// early, which ends the round trip.
            /// </summary>
            private void OnSelectedItemChanged(
                object sender,
                RoutedPropertyChangedEventArgs<object> e)
            {
                SetSelectedItem(
                    _treeView, e.NewValue);
            }
        }
    }
}
