// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenuItemMultiStates
    {
        public bool IsItemVisible { get; set; }
    }
}
