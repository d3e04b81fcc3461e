// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.SkinParser
{
    public partial class CSkin
    {
    }

    public partial class GlobalPlayerUserControl
    {
    }

    public partial interface INetbookPanelSlidingNotifier
    {
    }
}
