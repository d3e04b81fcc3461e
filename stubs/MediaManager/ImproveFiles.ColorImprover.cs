// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.ColorImprover
{
    public partial class ImproverParams
    {
        public object PluginId { get; set; }
    }
}
