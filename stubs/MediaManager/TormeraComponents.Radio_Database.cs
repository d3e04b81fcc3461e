// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.Radio_Database
{
    public partial class RadioStreamItem : TormeraComponents.AutoRipContext.RTStreamItem
    {
        public string StreamUID { get; set; }
    }
}
