// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.BackgroundJobs
{
    public partial class BackgroundItemState
    {
        public static object Idle { get; set; }
    }
}
