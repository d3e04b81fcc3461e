// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.TaskDialog
{
    public partial class CombinedMainInstructionAndContent
    {
    }

}
