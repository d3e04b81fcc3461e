// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.UIHelper
{
    public partial class UIHelper
    {

        public static System.Windows.Point GetElementPoint(System.Windows.Window internalRecordingWindow)
        {
            return default;
        }

        public static void MoveWindow(System.Windows.Window thisWindow, int left, int top, int width, int height, bool arg6)
        {
        }
        public static void TransformToPixels(System.Windows.Window thisWindow, double left, double top, ref int left2, ref int top2)
        {
        }
    }
}
