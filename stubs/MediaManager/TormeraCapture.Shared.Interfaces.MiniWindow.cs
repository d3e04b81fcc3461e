// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.Interfaces.MiniWindow
{
    public partial class CaptureMiniWindowCloseOccasion
    {

        public static object Cancelled { get; set; }
        public static object Completed { get; set; }
    }

    public partial interface IAudioVideoRecordingWindow
    {
    }

    public partial interface ICaptureMiniWindow
    {
        System.Windows.Window GetWindow();

        void CloseCaptureMiniWindow(bool arg1, object completed);
    }
}
