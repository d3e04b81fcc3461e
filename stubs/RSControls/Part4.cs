// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    /// <summary>An image with rounded corners (the stand-in draws nothing).</summary>
    public partial class ImageRounded : System.Windows.Controls.Control
    {
        public static readonly System.Windows.DependencyProperty SourceProperty = System.Windows.DependencyProperty.Register(
            nameof(Source), typeof(System.Windows.Media.ImageSource), typeof(ImageRounded), new System.Windows.PropertyMetadata(null));

        public System.Windows.Media.ImageSource Source
        {
            get => (System.Windows.Media.ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }
}
