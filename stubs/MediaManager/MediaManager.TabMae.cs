// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.TabMae
{
    public partial class MaeGroupItem
    {
    }

    public partial class MaeHistoryItem
    {

        public MediaManager.TabMae.SelectedCategories SelectedCategories { get; set; }

        public MediaManager.TabMae.TabInfo Tab { get; set; }
        public bool IsDetailsView { get; set; }
    }

    public partial class MaeListBox
    {
        public double ExpandedControlHeight { get; set; }

        public MediaManager.TabMae.SelectedItemsInfo3 SelectedItems { get; set; }

        public object SelectionMode { get; set; }
    }

    public partial class MaeTabVm : BelsaTra.Utils.TabBaseVm
    {
    }

    public partial class SelectedCategories
    {
        public int Count { get; set; }
    }

    public partial class TabInfo
    {
    }


    public partial class SelectedItemsInfo3
    {
        public void Clear()
        {
        }
    }


}
