// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ManagedSolneTortate
{
    public enum Action
    {
        StartAction,
        StopAction,
        RemoveAction,
    }
}
