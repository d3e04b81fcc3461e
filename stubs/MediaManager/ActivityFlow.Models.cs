// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ActivityFlow.Models
{
    public partial class ActivityModel
    {
        public string Subregion { get; set; }
    }
}
