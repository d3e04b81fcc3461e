// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.Normalize
{
    public partial class ImproverParams
    {
        public string NormalizeDbLevel { get; set; }
    }
}
