// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Data
{
    public partial class DataModelInterface
    {
    }
}
