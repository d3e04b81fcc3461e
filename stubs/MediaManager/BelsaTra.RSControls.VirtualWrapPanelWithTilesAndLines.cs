// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    /// <summary>
    /// Plain stand-in for the library's tiles-and-lines virtualizing panel (a library control,
    /// not rebuilt): it stacks the list's items.
    /// </summary>
    public partial class VirtualWrapPanelWithTilesAndLines : System.Windows.Controls.VirtualizingStackPanel
    {
        public enum ItemType
        {
            WrapItem,
            Tile,
            MiddleTile,
            Line,
            TilesBig,
            Normal,
        }

        public double TileWidth { get; set; }

        private bool doNotComputeSizeOfItems;

        public void setDoNOTcomputeSizeOfItems(bool value, string reason)
        {
            doNotComputeSizeOfItems = value;
        }

        protected virtual ItemType getItemType(object obj)
        {
            return ItemType.Tile;
        }

        protected virtual bool allowNavigateToItem(object obj)
        {
            return true;
        }
    }
}
