// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.SearchProposal
{
    public partial interface ISearchProposalsHandler
    {
        void onApplyBreadcrumb(object arg1);
    }

    public partial class NoMatchesFoundProposalItem
    {

        public NoMatchesFoundProposalItem(string currentText)
        {
        }
        public NoMatchesFoundProposalItem()
        {
        }
    }

    public partial class ProposalsData
    {

        public ProposalsData(global::jData.media.SearchProposalResults arg1)
        {
            Results = arg1;
        }

        public global::jData.media.SearchProposalResults Results { get; set; }
        public ProposalsData()
        {
        }
    }

    public partial class SearchProposalGUIItem
    {
        public object Proposal { get; set; }
    }

    public partial class SearchProposalsSelectionData
    {
        public SearchProposalsSelectionData()
        {
        }

        public SearchProposalsSelectionData(object proposalItem, bool selectionWasMadeInEditBox)
        {
            ProposalItem = proposalItem;
            SelectionWasMadeInEditBox = selectionWasMadeInEditBox;
        }

        public bool SelectionWasMadeInEditBox { get; set; }

        public object ProposalItem { get; set; }
    }

    public partial class SearchProposalsUserControlDataModel
    {
        public System.Collections.IEnumerable SearchProposalResultList { get; set; } = new System.Collections.ObjectModel.ObservableCollection<object>();
    }

    public partial class SpecialProposal_TopCharts
    {
    }
}
