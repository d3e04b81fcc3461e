// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.WebView2
{
    public partial class ActiveWebView2Storage
    {
        public static TormeraCapture.Shared.WebView2.ActiveWebView2Storage Instance { get; set; }

        public bool HasItemsInBag()
        {
            return default;
        }
    }

    public partial class WebView2CaptureEventsBindings
    {
        public void Reset()
        {
        }
    }



}
