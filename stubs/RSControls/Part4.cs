// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenuItem
    {
        public System.Collections.Generic.List<object> RelatedItems { get; set; }
    }
}
