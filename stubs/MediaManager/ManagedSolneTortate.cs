// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ManagedSolneTortate
{
    public partial class Action
    {

        public static object RemoveAction { get; set; }

        public static object StopAction { get; set; }
        public static object StartAction { get; set; }
    }
}
