/*
 * Adds click-to-rename style inline editing to WPF ListBox, TreeView and plain ItemsControl items
 * through attached properties and a private behavior. Setting IsInlineEditorAttached to true on
 * the items control attaches a behavior chosen by control type. That behavior watches mouse
 * presses on a TextBlock inside an item container and decides whether editing may begin. A slow
 * second click turns on IsInlineEditMode for that container, marks the item's editable data as
 * editing and raises EnteredEditMode. Enter, Escape, focus loss, a click elsewhere or a
 * DataContext change then clear the flag, save or discard the changes and raise ExitEditMode with
 * the outcome.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ManagedInterfaces.EditableItems;
using MediaManager.ItemDisplay;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using DelayHelper = TormeraComponents.Utils.DelayHelper;

namespace CytaRo.MediaManager
{
    public class InlineEditorHelper
    {
        /// <summary>
        /// Attached flag on an item container telling its template whether it is in inline edit
        /// mode; AffectsRender makes a change repaint the element.
        /// </summary>
        public static readonly DependencyProperty IsInlineEditModeProperty =
            DependencyProperty.RegisterAttached("IsInlineEditMode", typeof(bool), typeof(InlineEditorHelper),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Optional per-container provider of editable data; when it is unset, the behavior falls
        /// back to the private default provider.
        /// </summary>
        public static readonly DependencyProperty EditableDataProviderProperty =
            DependencyProperty.RegisterAttached("EditableDataProvider", typeof(IEditableDataProvider), typeof(InlineEditorHelper),
                new FrameworkPropertyMetadata(default(IEditableDataProvider), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Setting this to true on an items control adds a type-specific behavior; setting it to
        /// false removes the first such behavior found.
        /// </summary>
        public static readonly DependencyProperty IsInlineEditorAttachedProperty =
            DependencyProperty.RegisterAttached("IsInlineEditorAttached", typeof(bool), typeof(InlineEditorHelper),
                new PropertyMetadata(false, OnIsInlineEditorAttached));

        /// <summary>
        /// Bubbles up from the clicked TextBlock once a container has entered edit mode.
        /// </summary>
        public static readonly RoutedEvent EnteredEditModeEvent = EventManager.RegisterRoutedEvent(
                                "EnteredEditMode", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(InlineEditorHelper));

        /// <summary>
        /// Bubbles with ExitEditModeRoutedEventArgs whose Result is true when changes were saved
        /// and false when they were discarded.
        /// </summary>
        public static readonly RoutedEvent ExitEditModeEvent = EventManager.RegisterRoutedEvent(
                                "ExitEditMode", RoutingStrategy.Bubble, typeof(ExitEditModeRoutedEventHandler), typeof(InlineEditorHelper));

        public static bool GetIsInlineEditMode(DependencyObject obj)
        {
            return (bool)(obj?.GetValue(IsInlineEditModeProperty) ?? false);
        }

        public static void SetIsInlineEditMode(DependencyObject obj, bool value)
        {
            obj?.SetValue(IsInlineEditModeProperty, value);
        }

        /// <summary>
        /// Starts edit mode from code for a ListBoxItem or TreeViewItem, but only when its nearest
        /// ListBox or TreeView carries the inline editor behavior; any other object is ignored.
        /// Unlike the click path, it only sets the flag and the tracked container; the data's
        /// IsInEditMode, the main-window mouse hook and the EnteredEditMode event are not touched.
        /// Exit still runs through the container's focus, key and DataContext handlers hooked by
        /// CurrentContainer.
        /// </summary>
        public static void EnterEditModeExternally(DependencyObject obj)
        {
            switch (obj)
            {
                case ListBoxItem listBoxItem:
                    var listBox = listBoxItem.FindAncestor<ListBox>();
                    if (listBox != null)
                    {
                        var inlineEditorBehavior = Interaction.GetBehaviors(listBox).OfType<InlineEditorBehavior>().FirstOrDefault();
                        if (inlineEditorBehavior != null)
                        {
                            SetIsInlineEditMode(listBoxItem, true);
                            // Assigning the container hooks its LostKeyboardFocus, PreviewKeyUp
                            // and DataContextChanged handlers so that exit can be detected.
                            inlineEditorBehavior.CurrentContainer = listBoxItem;
                        }
                    }
                    break;
                case TreeViewItem treeViewItem:
                    var treeView = treeViewItem.FindAncestor<TreeView>();
                    if (treeView is not null)
                    {
                        InlineEditorBehavior? inlineEditorBehavior =
                            Interaction.GetBehaviors(treeView).OfType<InlineEditorBehavior>().FirstOrDefault();
                        if (inlineEditorBehavior is not null)
                        {
                            SetIsInlineEditMode(treeViewItem, true);
                            inlineEditorBehavior.CurrentContainer = treeViewItem;
                        }
                    }
                    break;
            }
        }

        /// <summary>The editable data provider. This can be used to provide a custom editable data provider to support
        /// editing multiple items.</summary>
        public static IEditableDataProvider GetEditableDataProvider(DependencyObject obj)
        {
            return (IEditableDataProvider)obj?.GetValue(EditableDataProviderProperty);
        }

        public static void SetEditableDataProvider(DependencyObject obj, IEditableDataProvider value)
        {
            obj?.SetValue(EditableDataProviderProperty, value);
        }

        public static bool GetIsInlineEditorAttached(DependencyObject obj)
        {
            return (bool)(obj?.GetValue(IsInlineEditorAttachedProperty) ?? false);
        }

        public static void SetIsInlineEditorAttached(DependencyObject obj, bool value)
        {
            obj?.SetValue(IsInlineEditorAttachedProperty, value);
        }

        /// <summary>
        /// Reacts to IsInlineEditorAttached changes by adding or removing the behavior in the
        /// Interaction behaviors collection of the object.
        /// </summary>
        private static void OnIsInlineEditorAttached(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var bc = Interaction.GetBehaviors(d);
            if ((bool)e.NewValue)
            {
                bc.Add(InlineEditorBehavior.New(d));
            }
            else
            {
                bc.Remove(bc.OfType<InlineEditorBehavior>().FirstOrDefault());
            }
        }

        /// <summary>
        /// Add/Remove pairs follow the attached-event pattern so that XAML can subscribe on any
        /// element; objects that are not UIElements are silently ignored.
        /// </summary>
        public static void AddEnteredEditModeHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement ue)
            {
                ue.AddHandler(EnteredEditModeEvent, handler);
            }
        }

        public static void RemoveEnteredEditModeHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement ue)
            {
                ue.RemoveHandler(EnteredEditModeEvent, handler);
            }
        }

        public static void AddExitEditModeHandler(DependencyObject d, ExitEditModeRoutedEventHandler handler)
        {
            if (d is UIElement ue)
            {
                ue.AddHandler(ExitEditModeEvent, handler);
            }
        }

        public static void RemoveExitEditModeHandler(DependencyObject d, ExitEditModeRoutedEventHandler handler)
        {
            if (d is UIElement ue)
            {
                ue.RemoveHandler(ExitEditModeEvent, handler);
            }
        }

        /// <summary>
        /// Fallback provider used when a container has no EditableDataProvider; one shared instance
        /// serves all behaviors.
        /// </summary>
        private class DefaultEditableDataProvider : IEditableDataProvider
        {
            public static DefaultEditableDataProvider Instance { get; } = new();
            /// <summary>
            /// Bulk editing follows the static MoItemDisplayData.IsInEditMode, so when it is on,
            /// exiting inline edit leaves the data in edit mode.
            /// </summary>
            public bool IsBulkEditingEnabled => MoItemDisplayData.IsInEditMode;

            public IEditableData? GetEditableData(object dataContext)
            {
                // Gives null unless the data context is a SolneTor.IItemDisplayDataProvider whose
                // display item is a MoItemDisplayData.
                return ((dataContext as SolneTor.IItemDisplayDataProvider)?.getDisplayItem() as MoItemDisplayData)?.EditableData;
            }
        }

        /// <summary>
        /// Per-control state machine shared by the ListBox, TreeView and ItemsControl variants;
        /// subclasses only say how to find the item container and whether it may be edited.
        /// </summary>
        private abstract class InlineEditorBehavior : Behavior<ItemsControl>
        {
            /// <summary>
            /// Set by MouseDoubleClick and read after the release delay so that a double click
            /// cancels a pending single-click edit.
            /// </summary>
            private bool isDoubleClickDetected = false;

            private FrameworkElement? currentContainer;
            /// <summary>
            /// Property captured by elp from the editor under the mouse; it is used to save or
            /// discard when the provider returns no editable data.
            /// </summary>
            private IEditableProperty? currentEditableProperty;
            /// <summary>
            /// Result of the check made on mouse press, consumed by the following release.
            /// </summary>
            private bool canEnterEditMode = false;

            /// <summary>
            /// Keeps handlers on at most one container: the old one is unhooked before the new one
            /// is hooked, so reassigning the same container does not double-subscribe.
            /// </summary>
            public FrameworkElement? CurrentContainer
            {
                get { return currentContainer; }
                set
                {
                    if (currentContainer is not null)
                    {
                        currentContainer.LostKeyboardFocus -= Container_LostKeyboardFocus;
                        currentContainer.PreviewKeyUp -= Container_PreviewKeyUp;
                        currentContainer.DataContextChanged -= Container_DataContextChanged;
                    }

                    currentContainer = value;

                    if (currentContainer is not null)
                    {
                        currentContainer.LostKeyboardFocus += Container_LostKeyboardFocus;
                        currentContainer.PreviewKeyUp += Container_PreviewKeyUp;
                        currentContainer.DataContextChanged += Container_DataContextChanged;
                    }
                }
            }

            /// <summary>
            /// When a container is reused for another item while editing, its flag is cleared and
            /// the edit is closed with save against e.OldValue, because the container's DataContext
            /// already points to the new item.
            /// </summary>
            private void Container_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                var wasEditing = GetIsInlineEditMode(sender as DependencyObject);
                SetIsInlineEditMode(sender as DependencyObject, false);
                if (wasEditing && sender == currentContainer)
                {
                    Application.Current.MainWindow.MouseDown -= MainWindow_MouseDown;
                    OnExitEditMode(true, e.OldValue);
                }
            }

            protected abstract FrameworkElement? FindContainer(DependencyObject d);
            protected abstract bool CanEnterEditMode(FrameworkElement container);

            /// <summary>
            /// Looked up on each access, so a provider set on the container after entering edit
            /// mode is still used at exit.
            /// </summary>
            private IEditableDataProvider DataProvider
            {
                get
                {
                    var dataProvider = currentContainer != null ? GetEditableDataProvider(currentContainer) : null;
                    if (dataProvider == null)
                    {
                        dataProvider = DefaultEditableDataProvider.Instance;
                    }
                    return dataProvider;
                }
            }

            /// <summary>
            /// Requires currentContainer to be set; it is read only from OnEnterEditMode, after
            /// CurrentContainer has been assigned.
            /// </summary>
            private IEditableData? EditableData => DataProvider.GetEditableData(currentContainer.DataContext);

            protected override void OnAttached()
            {
                base.OnAttached();
                AssociatedObject.PreviewMouseLeftButtonDown += OnMouseLeftButtonDown;
                AssociatedObject.PreviewMouseLeftButtonUp += OnMouseLeftButtonUp;
                AssociatedObject.MouseDoubleClick += OnPreviewMouseDoubleClick;
            }

            private void OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
            {
                isDoubleClickDetected = true;
            }

            protected override void OnDetaching()
            {
                base.OnDetaching();

                AssociatedObject.PreviewMouseLeftButtonDown -= OnMouseLeftButtonDown;
                AssociatedObject.PreviewMouseLeftButtonUp -= OnMouseLeftButtonUp;
                AssociatedObject.MouseDoubleClick -= OnPreviewMouseDoubleClick;

                if (currentContainer is not null)
                {
                    currentContainer.LostKeyboardFocus -= Container_LostKeyboardFocus;
                    currentContainer.PreviewKeyUp -= Container_PreviewKeyUp;
                }
            }

            /// <summary>
            /// Runs during the tunnelling phase, before a ListBoxItem or TreeViewItem handles the
            /// press and changes selection, so CanEnterEditMode sees the selection from before this
            /// click. A first click that selects an item therefore does not start editing; a later
            /// click on the already selected item does. Presses outside a TextBlock or outside any
            /// container clear the permission.
            /// </summary>
            private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                if (isDoubleClickDetected)
                {
                    isDoubleClickDetected = false;
                }

                var textBlock =
                    (e.OriginalSource as DependencyObject).FindAncestor<TextBlock>();
                if (textBlock is not null)
                {
                    var container = FindContainer(textBlock);
                    if (container is not null)
                    {
                        canEnterEditMode = CanEnterEditMode(container);
                        return;
                    }
                }

                canEnterEditMode = false;
            }

            /// <summary>
            /// Release handler for the single-click path. It bails out after a double click, starts
            /// editing when the press allowed it, and otherwise may end editing on the container
            /// under the pointer.
            /// </summary>
            private async void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
            {
                if (isDoubleClickDetected)
                {
                    return;
                }
                DependencyObject originalSource = e.OriginalSource as DependencyObject;
                if (canEnterEditMode)
                {
                    TextBlock txt = (e.OriginalSource as DependencyObject).FindAncestor<TextBlock>();
                    if (txt is not null)
                    {
                        var container = FindContainer(txt);
                        if (container is not null)
                        {
                            isDoubleClickDetected = false;
                            // Waits 510 ms; a double click arriving during the wait sets the flag,
                            // and the check below then abandons the edit so the double click keeps
                            // its own meaning.
                            await Task.Delay(510);
                            if (isDoubleClickDetected)
                            {
                                return;
                            }
                            
                            CurrentContainer = container;
                            SetIsInlineEditMode(container, true);
                            // Subscribed only while editing, so that a press anywhere in the main
                            // window outside the container ends the edit; every exit path
                            // unsubscribes it.
                            Application.Current.MainWindow.MouseDown += MainWindow_MouseDown;
                            OnEnterEditMode();
                            // The event carries the pressed element as its source but is raised on
                            // the TextBlock, so handlers on the item template see it bubble.
                            txt.RaiseEvent(new RoutedEventArgs(EnteredEditModeEvent, originalSource));
                            // elp is handed to DelayHelper rather than called here; it looks under
                            // the mouse pointer for the editor to focus and remembers its
                            // property.
                            DelayHelper.Delay(50, elp);
                            
                            return;
                        }
                    }
                }

                // Reached when editing did not start: a release on the container that is already
                // editing, away from its edit box, ends the edit and saves.
                if (originalSource.FindAncestor<EditableTextBox>() is null) // ak nie som cez editovatelny text box (ine zachovanie udalosti bubble)
                {
                    var container = FindContainer(originalSource);
                    if (container != null && GetIsInlineEditMode(container))
                    {
                        if (currentContainer == container)
                        {
                            Application.Current.MainWindow.MouseDown -= MainWindow_MouseDown;
                            SetIsInlineEditMode(container, false);
                            OnExitEditMode(true);
                            (e.OriginalSource as FrameworkElement)?.RaiseEvent(new ExitEditModeRoutedEventArgs(true));
                        }
                    }
                }
            }

            /// <summary>
            /// Ends editing with save when focus leaves the container entirely. Moves within the
            /// container, containers not in edit mode and a null Keyboard.FocusedElement are
            /// ignored, so the edit survives focus going nowhere.
            /// </summary>
            private void Container_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
            {
                var container = sender as FrameworkElement;
                if (container.IsKeyboardFocusWithin)
                {
                    return;
                }

                if (!GetIsInlineEditMode(container))
                {
                    return;
                }

                if (Keyboard.FocusedElement is null)
                {
                    return;
                }

                Application.Current.MainWindow.MouseDown -= MainWindow_MouseDown;
                SetIsInlineEditMode(container, false);
                OnExitEditMode(true);
                (e.OriginalSource as FrameworkElement)?.RaiseEvent(new ExitEditModeRoutedEventArgs(true));
            }

            /// <summary>
            /// Enter ends editing and saves, Escape ends it and discards; other keys and containers
            /// not in edit mode are ignored.
            /// </summary>
            private void Container_PreviewKeyUp(object sender, KeyEventArgs e)
            {
                var container = sender as FrameworkElement;
                if (e.Key != Key.Enter && e.Key != Key.Escape)
                {
                    return;
                }

                if (!GetIsInlineEditMode(container))
                {
                    return;
                }

                Application.Current.MainWindow.MouseDown -= MainWindow_MouseDown;
                SetIsInlineEditMode(container, false);
                OnExitEditMode(e.Key == Key.Enter);
                (e.OriginalSource as FrameworkElement)?.RaiseEvent(new ExitEditModeRoutedEventArgs(e.Key == Key.Enter));
            }

            /// <summary>
            /// Ends editing with save on a press in the main window while the pointer is not over
            /// the edited container. Here the exit event is raised on the container's first
            /// TextBlock child before the data is saved.
            /// </summary>
            private void MainWindow_MouseDown(object sender, MouseButtonEventArgs e)
            {
                if (currentContainer is not null 
                    && GetIsInlineEditMode(currentContainer)
                    && !currentContainer.IsMouseOver)
                {
                    Application.Current.MainWindow.MouseDown -= MainWindow_MouseDown;
                    SetIsInlineEditMode(currentContainer, false);
                    currentContainer.FindVisualChild<TextBlock>()?.RaiseEvent(new ExitEditModeRoutedEventArgs(true));
                    OnExitEditMode(true);
                }
            }

            /// <summary>
            /// Marks the item's editable data as editing; items without editable data are left as
            /// they are.
            /// </summary>
            private void OnEnterEditMode()
            {
                var editableData = EditableData;
                if (editableData is not null)
                {
                    editableData.IsInEditMode = true;
                }
            }

            /// <summary>
            /// Uses the current DataContext; the DataContextChanged path calls the two-argument
            /// form with the old value instead.
            /// </summary>
            private void OnExitEditMode(bool saveChanges) => OnExitEditMode(saveChanges, currentContainer?.DataContext);

            /// <summary>
            /// With editable data, bulk editing decides everything: when it is on, nothing is
            /// saved, discarded or reset here. Without editable data, the property captured by elp
            /// is saved or discarded instead. The captured property is cleared in every case, so
            /// each edit session starts without one.
            /// </summary>
            private void OnExitEditMode(bool saveChanges, object? dataContext)
            {
                var editableData = DataProvider.GetEditableData(dataContext);
                if (editableData is not null)
                {
                    if (!DataProvider.IsBulkEditingEnabled)
                    {
                        editableData.IsInEditMode = false;
                        if (saveChanges)
                        {
                            editableData.SaveChanges();
                        }
                        else
                        {
                            editableData.DiscardChanges();
                        }
                    }
                }
                else
                {
                    if (currentEditableProperty is not null)
                    {
                        if (saveChanges)
                        {
                            currentEditableProperty.SaveChanges();
                        }
                        else
                        {
                            currentEditableProperty.DiscardChanges();
                        }
                    }
                }

                currentEditableProperty = null;

            }

            /// <summary>
            /// ListBox and TreeView derive from ItemsControl, so their arms must come first; any
            /// other object gets null.
            /// </summary>
            public static InlineEditorBehavior? New(DependencyObject d)
            {
                return d switch
                {
                    ListBox => new InlineEditorBehavior_ListBox(),
                    TreeView => new InlineEditorBehavior_TreeView(),
                    ItemsControl => new InlineEditorBehavior_ItemsControl(),
                    _ => null
                };
            }

            /// <summary>
            /// Prefers an EditableTextBox under the pointer, otherwise the one inside an
            /// EditableControl, focusing its TextBoxNormal and storing its EditableProperty. When
            /// neither is found, currentEditableProperty stays null.
            /// </summary>
            private void elp() { 
                var textBox = GUIUtils.FindAncestor<EditableTextBox>(System.Windows.Input.Mouse.DirectlyOver as DependencyObject);
                if (textBox != null) {
                    textBox.InfoTextBox?.TextBoxNormal.Focus();
                    currentEditableProperty = textBox.EditableProperty;
                } else {
                    EditableControl ctrlEditableText = GUIUtils.FindAncestor<EditableControl>(System.Windows.Input.Mouse.DirectlyOver as DependencyObject);
                    if (ctrlEditableText is not null) {
                        ctrlEditableText.EditableTextBox.InfoTextBox?.TextBoxNormal.Focus();
                        currentEditableProperty = ctrlEditableText.EditableProperty;
                    }
                }
            }
        }

        private class InlineEditorBehavior_ListBox : InlineEditorBehavior
        {
            protected override FrameworkElement? FindContainer(DependencyObject d) => d.FindAncestor<ListBoxItem>();

            /// <summary>
            /// Allows editing only when this item is selected and it is the only selected item.
            /// </summary>
            protected override bool CanEnterEditMode(FrameworkElement container)
            {
                return container is ListBoxItem listBoxItem
                       && listBoxItem.IsSelected && (AssociatedObject as ListBox)?.SelectedItems?.Count == 1;
            }
        }
        private class InlineEditorBehavior_ItemsControl : InlineEditorBehavior
        {
            /// <summary>
            /// Plain ItemsControl items are found through their ContentPresenter and can always be
            /// edited, because there is no selection.
            /// </summary>
            protected override FrameworkElement? FindContainer(DependencyObject d) => d.FindAncestor<ContentPresenter>();

            protected override bool CanEnterEditMode(FrameworkElement container)
            {
                return true;
            }
        }
        private class InlineEditorBehavior_TreeView : InlineEditorBehavior
        {
            protected override FrameworkElement FindContainer(DependencyObject d) => d.FindAncestor<TreeViewItem>();

            protected override bool CanEnterEditMode(FrameworkElement container)
            {
                // Same single-selection rule as the ListBox variant.
                return (container as TreeViewItem)?.IsSelected == true && GetSelectedItemsCount() == 1;
            }

            /// <summary>
            /// WPFTreeViewMultiSelect reports its real selection count; a plain TreeView has one
            /// selected item or none, giving 1 or 0.
            /// </summary>
            private int GetSelectedItemsCount()
            {
                if (AssociatedObject is WPFTreeViewMultiSelect treeView1)
                {
                    return treeView1.SelectedItems.Count;
                }

                return (AssociatedObject as TreeView)?.SelectedItem is not null ? 1 : 0;
            }
        }
    }

    /// <summary>
    /// Event data for ExitEditModeEvent; Result is true for save exits (Enter, click away, focus
    /// loss, DataContext change) and false for Escape.
    /// </summary>
    public class ExitEditModeRoutedEventArgs : RoutedEventArgs
    {
        public ExitEditModeRoutedEventArgs(bool result)
            : base(InlineEditorHelper.ExitEditModeEvent)
        {
            this.Result = result;
        }

        public bool Result { get; }
    }
}
