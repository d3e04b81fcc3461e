// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.TormeraConcept_MultipleSelection
{
    public partial class MultipleSelectionProposal
    {
        public TormeraComponents.TormeraConcept_MultipleSelection.Artists Artists { get; set; } = new TormeraComponents.TormeraConcept_MultipleSelection.Artists();
    }

    public partial class Artists
    {
        public int Count()
        {
            return default;
        }
    }

}
