// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    public partial class WPFButton
    {
        public static readonly System.Windows.DependencyProperty ImageSourceProperty = System.Windows.DependencyProperty.Register(
            "ImageSource", typeof(System.Windows.Media.ImageSource), typeof(WPFButton), new System.Windows.PropertyMetadata(null));

        public System.Windows.Media.ImageSource ImageSource
        {
            get { return (System.Windows.Media.ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }
    }

    public partial class WPFToggleButtonWithContextMenu
    {
        private System.Action beforeMenuOpens;

        /// <summary>Attaches the menu; beforeMenuOpens (may be null) runs each time before it opens.</summary>
        public void attachContextMenu(System.Windows.Controls.ContextMenu menu, System.Action beforeMenuOpens)
        {
            this.beforeMenuOpens = beforeMenuOpens;
            attachContextMenu(menu);
            if (menu != null)
                menu.Opened += (s, e) => this.beforeMenuOpens?.Invoke();
        }

        private System.Windows.UIElement menuPlacementTarget;

        public void setMenuPlacementTarget(System.Windows.UIElement target)
        {
            menuPlacementTarget = target;
        }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenu
    {
        public string ItemFilterBindingPath { get; set; }

        public System.Windows.Data.IValueConverter ItemFilterBindingConverter { get; set; }
    }
}

namespace BelsaTra.RSControls
{
    public partial class WPFInfoTextBox
    {
        /// <summary>Gives the box a context menu with one copy entry under the given caption.</summary>
        public void initContextMenu(string copyCaption)
        {
            var menu = new System.Windows.Controls.ContextMenu();
            menu.Items.Add(new System.Windows.Controls.MenuItem { Header = copyCaption, Command = System.Windows.Input.ApplicationCommands.Copy, CommandTarget = this });
            ContextMenu = menu;
        }
    }
}

namespace BelsaTra.RSControls
{
    public partial class WPFReorderableListBox
    {
        /// <summary>Raised after the user moved an item by drag and drop.</summary>
        public event System.Windows.RoutedEventHandler ItemsReordered;

        /// <summary>Index of the moved item before the move.</summary>
        public int OriginalItemIndex { get; protected set; }

        /// <summary>Index of the moved item after the move.</summary>
        public int FinalItemIndex { get; protected set; }

        public bool AllowDragNDrop { get; private set; }

        public void setAllowDragNDrop(bool allow)
        {
            AllowDragNDrop = allow;
        }

        protected void OnItemsReordered(int originalIndex, int finalIndex)
        {
            OriginalItemIndex = originalIndex;
            FinalItemIndex = finalIndex;
            ItemsReordered?.Invoke(this, new System.Windows.RoutedEventArgs());
        }
    }
}

namespace BelsaTra.RSControls
{
    public partial class WPFDialog
    {
        /// <summary>The work area of the screen that shows the dialog.</summary>
        public System.Windows.Rect GetMyScreen()
        {
            return System.Windows.SystemParameters.WorkArea;
        }
    }
}
