// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents.DebuggingTool
{
    public partial class ActivityFlowVm
    {
        public void InitializeAsync()
        {
        }
    }
}
