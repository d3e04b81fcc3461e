// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.SubtitleSearchVm
{
    public partial class SubtitleItem
    {
    }
}
