// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Help
{
    public partial class helpInvoker
    {
        public static void InvokeHelp(string nameOfHelpSide)
        {
        }
    }
}
