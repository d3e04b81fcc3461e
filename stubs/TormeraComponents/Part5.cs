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

namespace TormeraComponents
{
    public partial class FeaturesValidator
    {
        /// <summary>The same check, with the window that owns its dialog: the demo is allowed nothing.</summary>
        public bool isFeatureAllowed(ManagedInterfaces.EnumTormeraFeatures feature, bool showDialog, System.Windows.Window owner)
        {
            return isFeatureAllowed(feature, showDialog);
        }
    }
}
