// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ListBoxEditItemFeature
{
    public delegate void ListBoxEditItemModeEventHandler(object sender, System.EventArgs e);

    public partial class ListBoxEditItemModeEvent
    {
    }

}
