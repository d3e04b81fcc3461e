// Stand-in for the product's Utils library: only the members that this program uses.

namespace BelsaTra.Utils
{
    public partial class WrapPanelEx : System.Windows.Controls.Control
    {
        public static readonly System.Windows.DependencyProperty ItemHeightProperty = System.Windows.DependencyProperty.Register("ItemHeight", typeof(object), typeof(WrapPanelEx), new System.Windows.PropertyMetadata(default(object)));

        public object ItemHeight
        {
            get { return GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ItemWidthProperty = System.Windows.DependencyProperty.Register("ItemWidth", typeof(object), typeof(WrapPanelEx), new System.Windows.PropertyMetadata(default(object)));

        public object ItemWidth
        {
            get { return GetValue(ItemWidthProperty); }
            set { SetValue(ItemWidthProperty, value); }
        }

        public object ListOrientation { get; set; }

        public static readonly System.Windows.DependencyProperty ListSourceProperty = System.Windows.DependencyProperty.Register("ListSource", typeof(object), typeof(WrapPanelEx), new System.Windows.PropertyMetadata(default(object)));

        public object ListSource
        {
            get { return GetValue(ListSourceProperty); }
            set { SetValue(ListSourceProperty, value); }
        }

        public System.Windows.DataTemplate ListItemTemplate { get; set; }
    }
}
