// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.TormeraSessions
{
    public partial class TormeraSession
    {

        public static event System.Action<BelsaTra.Utils.NewSessionEventsArgs> TormeraSessionChanged_OnMainThread;
        public static TormeraComponents.TormeraSessions.TormeraSession Instance { get; set; } = new TormeraComponents.TormeraSessions.TormeraSession();

        public void renewSession(object debugging)
        {
        }

        public event System.Action<bool> TormeraSessionChanged;

        public void Update()
        {
        }

        public void createNewSessionForTestingTool(string messagingTestTool_Server)
        {
        }
    }

    public partial class TormeraSessionBase
    {

        public static string Debugging_DialogAPIStage { get; set; }

        public static string CurrentAccountUsername { get; set; }
        public static bool IsCurrentAccountAnonymous { get; set; }
    }
}
