// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    // A Menu: the program places its command menus in panels (the main window's item display, the dashboard, the lists);
    // a ContextMenu cannot have a parent there. Two views set one as a ContextMenu value, which a Menu cannot be.
    public partial class CommandMenu : System.Windows.Controls.Menu
    {

        public void SetRelatedItems(System.Collections.Generic.IEnumerable<object> arg1)
        {
        }

        public void RefreshViews()
        {
        }

        public void HideFlyout()
        {
        }

        public BelsaTra.RSControls.CommandMenuFramework.InitialRelatedItemsInfo InitialRelatedItems { get; set; } = new BelsaTra.RSControls.CommandMenuFramework.InitialRelatedItemsInfo();

        protected virtual void OnRelatedItemsChanged()
        {
        }

        public object musicTracksPlayStopCommandMenuItem { get; set; }

        protected virtual System.Collections.Generic.List<object> OnFilterRelatedItems(System.Collections.Generic.List<object> items)
        {
            return default;
        }

        public void ResetRelatedItems()
        {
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
        public virtual System.Collections.Generic.List<object> RelatedItems { get; set; }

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
            return default;
        }

        public void ResetRelatedItems()
        {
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

        public static System.Windows.DependencyProperty IsItemVisibleProperty { get; set; }

        public bool IsItemVisible { get; set; }

        public object FirstRelatedItem { get; set; }

        public object CommandType { get; set; }

        public void PropagateRelatedItems()
        {
        }

        public virtual System.Collections.Generic.List<object> RelatedItems { get; set; }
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
        public static readonly System.Windows.DependencyProperty OverlayCommandMenuProperty = System.Windows.DependencyProperty.RegisterAttached("OverlayCommandMenu", typeof(BelsaTra.RSControls.CommandMenuFramework.CommandMenu), typeof(OverlayHelper), new System.Windows.PropertyMetadata(default(object)));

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
        }

        public static void SetVerticalAlignment(System.Windows.DependencyObject arg1, System.Windows.VerticalAlignment bottom)
        {
        }

        public static void SetHorizontalAlignment(System.Windows.DependencyObject arg1, System.Windows.HorizontalAlignment right)
        {
        }

        public static System.Windows.DependencyProperty MarginProperty { get; set; }

        public static void Hide(BelsaTra.RSControls.CommandMenuFramework.CommandMenu commandMenu, object control)
        {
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


    public partial class InitialRelatedItemsInfo
    {

        public object this[int arg1]
        {
            get { return default; }
            set { }
        }
        public int Count { get; set; }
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
