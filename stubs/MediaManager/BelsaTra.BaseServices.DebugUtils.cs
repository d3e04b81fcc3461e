// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.BaseServices.DebugUtils
{
    public partial class VirtualizingBasePanel : System.Windows.Controls.Panel
    {

        public void RemoveInternalChildRange(int i, int arg2)
        {
        }

        public void InsertInternalChild(int childIndex, System.Windows.UIElement child)
        {
        }

        public void AddInternalChild(System.Windows.UIElement child)
        {
        }

        public System.Windows.Controls.Primitives.IItemContainerGenerator ItemContainerGenerator { get; set; }

        public virtual void SetVerticalOffset(double offset)
        {
        }

        public virtual double VerticalOffset { get; set; }

        protected virtual void BringIndexIntoView(int index)
        {
        }

        public virtual int GetLastVisibleIndex()
        {
            return default;
        }

        public virtual void SetFirstVisibleIndex(int index)
        {
        }
        public virtual int GetFirstVisibleIndex()
        {
            return default;
        }

        protected virtual void OnItemsChanged(object sender, System.Windows.Controls.Primitives.ItemsChangedEventArgs args)
        {
        }
    }
}
