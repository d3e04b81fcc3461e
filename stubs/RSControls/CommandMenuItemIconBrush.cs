// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenuItem
    {
        public static readonly System.Windows.DependencyProperty IconBrushProperty =
            System.Windows.DependencyProperty.Register(nameof(IconBrush), typeof(System.Windows.Media.Brush), typeof(CommandMenuItem));

        /// <summary>The brush the item's icon is drawn with.</summary>
        public System.Windows.Media.Brush IconBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(IconBrushProperty); }
            set { SetValue(IconBrushProperty, value); }
        }
    }
}
