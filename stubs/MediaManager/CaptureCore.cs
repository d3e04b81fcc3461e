// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace CaptureCore
{
    public partial class CaptureCoreItem
    {

        public string Description { get; set; }

        public int VariancePercentage { get; set; }

        public void onVideoHookingFpsChanges(double arg1, int arg2, int arg3)
        {
        }

        public CaptureCoreItem(int arg1)
        {
        }

        public CaptureCoreItem()
        {
        }

        public object VideoFrameSize { get; set; }
        public string FileName { get; set; }
    }

    public partial interface ICaptureCoreItem
    {

        int MetaWebId { get; set; }
        string SessionId { get; set; }
    }

    public enum TagsSource
    {
        NoCD,
        FromKnownSite,
    }
}
