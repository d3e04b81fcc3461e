// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    public partial class WPFToggleButtonWithContextMenu
    {
        public void attachContextMenu(System.Windows.Controls.ContextMenu contextMenu, System.Action beforeOpening)
        {
        }
    }
}
