// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    public partial class WPFButton
    {
        /// <summary>The background shown while the mouse is over the button.</summary>
        public void SetMouseOverBackground(System.Windows.Media.Brush brush)
        {
            ColorBackgroundOnMouseOver = brush;
        }

        /// <summary>The background shown while the mouse is not pressed on the button.</summary>
        public void SetMouseUpBackground(System.Windows.Media.Brush brush)
        {
            Background = brush;
        }
    }
}
