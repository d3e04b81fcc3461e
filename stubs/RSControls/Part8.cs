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

        public void setMenuPlacementTarget(System.Windows.UIElement target)
        {
            PlacementTarget = target;
        }
    }
}
