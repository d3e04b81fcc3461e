// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.TabHome
{
    public partial class EditItemWindow
    {
    }
}
