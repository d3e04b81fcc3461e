using SolneTor;
using TormeraComponents;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The item display follows the selection of the current display list
    /// (CommonPlayListImpl.onSelectionChanged, which a list runs when its selection changes).
    /// </summary>
    public class ItemDisplaySelectionTests
    {
        // the program's lists read their selection from a WPF list box; here it is handed in
        class SelectedRowList : CommonPlayListImpl
        {
            public readonly ItemDisplayData Selected = new ItemDisplayData();

            public SelectedRowList() : base("TEST") { }

            protected override ItemDisplayData getSelectedObject() => Selected;
        }

        [Fact]
        public void OnlyTheCurrentDisplayListsSelectionBecomesTheDisplayItem()
        {
            var shown = new SelectedRowList();
            var other = new SelectedRowList();
            ItemDisplayAndPlayerBusinessLogic.changeDisplayList(shown);

            other.onSelectionChanged();
            Assert.NotSame(other.Selected, GlobalItemDisplayDataModel.Instance.CurrentDisplayItem);

            shown.onSelectionChanged();
            Assert.Same(shown.Selected, GlobalItemDisplayDataModel.Instance.CurrentDisplayItem);
        }
    }
}
