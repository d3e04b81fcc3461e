// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.SiteHintSettings
{
    public partial class SiteHintBrowserHelper
    {
        public static Capture.LaunchParams GetLaunchParamsForSelectedBrowser(bool arg1, bool restart, bool arg3, string url, object browser, object videoRecording)
        {
            return default;
        }
    }
}
