// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.SiteHint
{
    public enum SiteHintGroupsView
    {
        SEARCH,
        ALL,
        Preview,
        Search,
    }

    public partial class SiteHintManager
    {

        public SiteHintManager(TormeraCapture.CaptureVideoDataModelBase captureVideoDataModel)
        {
        }
        public SiteHintManager()
        {
        }
    }

    public partial class SiteHintSection
    {

        public string Title { get; set; }
        public string Id { get; set; }
    }
}
