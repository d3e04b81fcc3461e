// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace RSControls
{
    public partial class ContextMenu_StaysOpen
    {
        public void closeContextMenu()
        {
        }
    }

    public partial class Toast
    {
        public static void openToast(string toastText, int arg2, System.Windows.Controls.UserControl arg3)
        {
        }
    }
}
