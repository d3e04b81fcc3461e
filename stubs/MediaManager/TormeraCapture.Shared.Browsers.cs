// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.Browsers
{
    public partial class CompatibleBrowser
    {

        public bool IsRunningWithNoSandbox { get; set; }

        public bool IsSandboxable { get; set; }

        public CompatibleBrowser(Capture.SiteHintBrowser siteHintBrowser)
        {
        }

        public CompatibleBrowser()
        {
        }

        public bool IsRunning { get; set; }

        public bool IsInternal { get; set; }
        public object Name { get; set; }

        public void Start(object siteUrl, bool restart, bool addCaptureAudioEnabler)
        {
        }
    }
}
