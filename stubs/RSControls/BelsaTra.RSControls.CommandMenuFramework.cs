// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    // A Menu: the program places its command menus in panels (the main window's item display, the dashboard, the lists);
    // a ContextMenu cannot have a parent there. Two views set one as a ContextMenu value, which a Menu cannot be.
    public partial class CommandMenu : System.Windows.Controls.Menu
    {
        /// <summary>A command menu shows while it has items to act on (the program hands a placeholder item to keep one shown).</summary>
        public CommandMenu()
        {
            Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>Keeps the items the menu acts on and hands them to its items.</summary>
        public void SetRelatedItems(System.Collections.Generic.IEnumerable<object> arg1)
        {
            RelatedItems = System.Linq.Enumerable.ToList(arg1);
        }

        public void RefreshViews()
        {
        }

        public void HideFlyout()
        {
        }

        /// <summary>The items as they were handed in, before the menu's filter.</summary>
        public System.Collections.Generic.List<object> InitialRelatedItems { get; private set; } = new System.Collections.Generic.List<object>();

        /// <summary>Hands the menu's related items to each of its items.</summary>
        protected virtual void OnRelatedItemsChanged()
        {
            foreach (var item in AllChildren)
                item.ResetRelatedItems();
        }

        public object musicTracksPlayStopCommandMenuItem { get; set; }

        protected virtual System.Collections.Generic.List<object> OnFilterRelatedItems(System.Collections.Generic.List<object> items)
        {
            return items;
        }

        public void ResetRelatedItems()
        {
            RelatedItems = InitialRelatedItems;
        }

        public string ItemsInfoStringFormat { get; set; }

        public System.Windows.FrameworkElement Target { get; set; }

        public bool IsTouchButtonVisible { get; set; }

        public void Refresh()
        {
        }

        public object ItemFilter { get; set; }

        protected virtual int? GetShowHideDelay(System.Windows.FrameworkElement targetContainer)
        {
            return default;
        }

        protected virtual bool PassItemContainer(System.Windows.FrameworkElement container)
        {
            return default;
        }

        protected virtual void OnSubmenuOpened(System.Windows.RoutedEventArgs e)
        {
        }

        public object FirstRelatedItem { get; set; }

        public object ItemType { get; set; }

        protected virtual void OnLoaded()
        {
        }

        private System.Collections.Generic.List<object> relatedItems = new System.Collections.Generic.List<object>();

        /// <summary>Keeps the handed items, filtered by OnFilterRelatedItems, shows the menu while there are any, and hands them to the menu's items.</summary>
        public virtual System.Collections.Generic.List<object> RelatedItems
        {
            get { return relatedItems; }
            set
            {
                InitialRelatedItems = value;
                relatedItems = OnFilterRelatedItems(value);
                FirstRelatedItem = System.Linq.Enumerable.FirstOrDefault(relatedItems);
                Visibility = relatedItems.Count > 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                OnRelatedItemsChanged();
            }
        }

        public object RegisteredTarget { get; set; }

        /// <summary>The menu's items and their sub-items.</summary>
        public System.Collections.Generic.IEnumerable<BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem> AllChildren => Descendants(Items);

        internal static System.Collections.Generic.IEnumerable<CommandMenuItem> Descendants(System.Windows.Controls.ItemCollection items)
        {
            foreach (var item in System.Linq.Enumerable.OfType<CommandMenuItem>(items))
            {
                yield return item;
                foreach (var child in Descendants(item.Items))
                    yield return child;
            }
        }
    }

    public partial class CommandMenuItem : System.Windows.Controls.MenuItem
    {

        protected virtual void OnRelatedItemsChanged()
        {
        }

        protected virtual bool PassRelatedItems()
        {
            return default;
        }

        public object Group { get; set; }

        public int VisibleItemsCount { get; set; }

        public void RefreshViews()
        {
        }

        public System.Collections.Generic.IEnumerable<BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem> Children { get; set; }

        public object ItemFilter { get; set; }

        public System.Collections.Generic.IEnumerable<BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem> AllChildren { get; set; }

        protected virtual System.Collections.Generic.List<object> OnFilterRelatedItems(System.Collections.Generic.List<object> items)
        {
            return items;
        }

        /// <summary>Takes the related items of the menu that holds this item.</summary>
        public void ResetRelatedItems()
        {
            var menu = CommandMenu;
            if (menu != null)
                RelatedItems = menu.RelatedItems;
        }

        /// <summary>An item of a plain context menu acts on the data of the element the menu opened on.</summary>
        protected override void OnClick()
        {
            if (System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer(this) is System.Windows.Controls.ContextMenu menu && menu.PlacementTarget is System.Windows.FrameworkElement target)
                RelatedItems = new System.Collections.Generic.List<object> { target.DataContext };
            base.OnClick();
        }

        /// <summary>The menu that holds this item (through its parent items).</summary>
        public BelsaTra.RSControls.CommandMenuFramework.CommandMenu CommandMenu
        {
            get
            {
                var owner = System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer(this);
                while (owner != null && !(owner is CommandMenu))
                    owner = System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer(owner);
                return owner as CommandMenu;
            }
        }

        /// <summary>Whether the item shows in its menu (bound by the program).</summary>
        public static readonly System.Windows.DependencyProperty IsItemVisibleProperty = System.Windows.DependencyProperty.Register("IsItemVisible", typeof(bool), typeof(CommandMenuItem),
            new System.Windows.PropertyMetadata(true, (d, e) => ((CommandMenuItem)d).Visibility = (bool)e.NewValue ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed));

        public bool IsItemVisible
        {
            get { return (bool)GetValue(IsItemVisibleProperty); }
            set { SetValue(IsItemVisibleProperty, value); }
        }

        public object FirstRelatedItem { get; set; }

        public object CommandType { get; set; }

        /// <summary>Hands this item's related items to its sub-items.</summary>
        public void PropagateRelatedItems()
        {
            foreach (var child in System.Linq.Enumerable.OfType<CommandMenuItem>(Items))
                child.RelatedItems = RelatedItems;
        }

        private System.Collections.Generic.List<object> relatedItems = new System.Collections.Generic.List<object>();

        /// <summary>Keeps the handed items, filtered by OnFilterRelatedItems; the first is FirstRelatedItem.</summary>
        public virtual System.Collections.Generic.List<object> RelatedItems
        {
            get { return relatedItems; }
            set
            {
                relatedItems = OnFilterRelatedItems(value);
                FirstRelatedItem = System.Linq.Enumerable.FirstOrDefault(relatedItems);
            }
        }
    }

    public partial class CommandMenuItemMultiStates : CommandMenuItem
    {
    }

    public partial class CommandMenuItemSeparator : System.Windows.Controls.Separator
    {
    }

    public partial class CommandMenuItem_OnlyShortcut : BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem
    {
        public BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem ParentItem { get; set; }

        protected virtual System.Collections.Generic.List<object> InitialRelatedItems { get; set; }
    }

    public partial class OverlayHelper
    {
        public static readonly System.Windows.DependencyProperty OverlayCommandMenuProperty = System.Windows.DependencyProperty.RegisterAttached("OverlayCommandMenu", typeof(BelsaTra.RSControls.CommandMenuFramework.CommandMenu), typeof(OverlayHelper), new System.Windows.PropertyMetadata(default(object), OnOverlayCommandMenuChanged));

        private static readonly System.Windows.Input.MouseButtonEventHandler showOverlayHandler = ShowOverlayCommandMenu;

        // An element with an overlay menu shows it when the user right-clicks it.
        private static void OnOverlayCommandMenuChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (d is System.Windows.UIElement element)
            {
                element.RemoveHandler(System.Windows.UIElement.MouseRightButtonUpEvent, showOverlayHandler);
                if (e.NewValue != null)
                    element.AddHandler(System.Windows.UIElement.MouseRightButtonUpEvent, showOverlayHandler, true);
            }
        }

        /// <summary>Shows the element's overlay menu at the pointer. Its target is the pointed item's
        /// container in a list or tree (else the element) and its related item that target's data.</summary>
        private static void ShowOverlayCommandMenu(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var element = (System.Windows.UIElement)sender;
            var target = element as System.Windows.FrameworkElement;
            bool isList = element is System.Windows.Controls.ItemsControl;
            bool found = false;
            for (var d = e.OriginalSource as System.Windows.DependencyObject; d != null && d != element;
                 d = d is System.Windows.Media.Visual ? System.Windows.Media.VisualTreeHelper.GetParent(d) : System.Windows.LogicalTreeHelper.GetParent(d))
            {
                if (d.GetValue(OverlayCommandMenuProperty) != null)
                    return; // the inner element with its own overlay menu shows it
                var owner = System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer(d);
                if (!found && (owner == element || owner is System.Windows.Controls.TreeViewItem) && d is System.Windows.FrameworkElement container)
                {
                    target = container;
                    found = true;
                }
            }
            if (isList && !found || target == null)
                return;

            var menu = GetOverlayCommandMenu(element);
            var popup = menu.Parent as System.Windows.Controls.Primitives.Popup;
            if (popup == null)
            {
                popup = new System.Windows.Controls.Primitives.Popup { Child = menu, StaysOpen = false, Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint };
                popup.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new System.Windows.RoutedEventHandler((s, a) => popup.IsOpen = false));
            }
            menu.Target = target;
            menu.SetRelatedItems(new System.Collections.Generic.List<object> { target.DataContext });
            popup.PlacementTarget = element;
            popup.IsOpen = true;
        }

        public static BelsaTra.RSControls.CommandMenuFramework.CommandMenu GetOverlayCommandMenu(System.Windows.DependencyObject element)
        {
            return (BelsaTra.RSControls.CommandMenuFramework.CommandMenu)element.GetValue(OverlayCommandMenuProperty);
        }

        public static void SetOverlayCommandMenu(System.Windows.DependencyObject element, object value)
        {
            element.SetValue(OverlayCommandMenuProperty, value);
        }

        public static readonly System.Windows.DependencyProperty OverlayCommandMenu2Property = System.Windows.DependencyProperty.RegisterAttached("OverlayCommandMenu2", typeof(BelsaTra.RSControls.CommandMenuFramework.CommandMenu), typeof(OverlayHelper), new System.Windows.PropertyMetadata(default(object)));

        public static BelsaTra.RSControls.CommandMenuFramework.CommandMenu GetOverlayCommandMenu2(System.Windows.DependencyObject element)
        {
            return (BelsaTra.RSControls.CommandMenuFramework.CommandMenu)element.GetValue(OverlayCommandMenu2Property);
        }

        public static void SetOverlayCommandMenu2(System.Windows.DependencyObject element, object value)
        {
            element.SetValue(OverlayCommandMenu2Property, value);
        }

        public static void SetMargin(System.Windows.DependencyObject arg1, System.Windows.Thickness arg2)
        {
            arg1.SetValue(MarginProperty, arg2);
        }

        public static void SetVerticalAlignment(System.Windows.DependencyObject arg1, System.Windows.VerticalAlignment bottom)
        {
        }

        public static void SetHorizontalAlignment(System.Windows.DependencyObject arg1, System.Windows.HorizontalAlignment right)
        {
        }

        /// <summary>The margin of an element's overlay menu (kept; the stand-in shows the menu at the pointer).</summary>
        public static readonly System.Windows.DependencyProperty MarginProperty = System.Windows.DependencyProperty.RegisterAttached("Margin", typeof(System.Windows.Thickness), typeof(OverlayHelper));

        public static void Hide(BelsaTra.RSControls.CommandMenuFramework.CommandMenu commandMenu, object control)
        {
            if (commandMenu.Parent is System.Windows.Controls.Primitives.Popup popup)
                popup.IsOpen = false;
        }

        public static System.Collections.Generic.IEnumerable<BelsaTra.RSControls.CommandMenuFramework.CommandMenu> GetAdditionalCommandMenus(object control)
        {
            return new System.Collections.Generic.List<BelsaTra.RSControls.CommandMenuFramework.CommandMenu>();
        }
    }

    public partial class ChildrenInfo
    {
        public BelsaTra.RSControls.CommandMenuFramework.ToListInfo ToList()
        {
            return default;
        }
    }


    public partial class ParentItemInfo
    {
    }

    public partial class RelatedItemsInfo
    {
    }

    public partial class RelatedItemsInfo2
    {

        public object this[int arg1]
        {
            get { return default; }
            set { }
        }
        public int Count { get; set; }
    }

    public partial class ToListInfo
    {
    }

    public partial class Value
    {
        public int Count { get; set; }
    }


    public partial class SelectInfo4
    {
    }


    public partial class ToListInfo3
    {
    }


    public partial class ToListInfo4
    {
    }


    public partial class ToListInfo5
    {
    }

}
