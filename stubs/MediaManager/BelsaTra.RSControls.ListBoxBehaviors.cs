// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.RSControls.ListBoxBehaviors
{
    public enum Autoscroll
    {
        ScrollToBottom,
    }
}
