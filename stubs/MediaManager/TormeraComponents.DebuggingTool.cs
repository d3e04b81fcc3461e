// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.DebuggingTool
{
    /// <summary>The kernel's native test hooks.</summary>
    public partial class Features
    {
        public static void crashTormera_CPP()
        {
        }
    }

    public partial class DebugWindowVm
    {
        public static TormeraComponents.DebuggingTool.DebugWindowVm Instance { get; set; } = new TormeraComponents.DebuggingTool.DebugWindowVm();

        public bool ShowDummyLicensesInOptions { get; set; }

        public bool Radio_ReadData_Error { get; set; }

        public bool RadioConnectionError { get; set; }

        public bool TestBuyNowButtonStates { get; set; }

        public bool SimulatingError { get; set; }
    }

    public partial class MemoryPageVm
    {

        public void Stop()
        {
        }
        public void Start()
        {
        }
    }

    public partial class PluginSettingsVm
    {

        public PluginSettingsVm(object arg1)
        {
        }
        public PluginSettingsVm()
        {
        }
    }
}
