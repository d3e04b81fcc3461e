// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace SearchPluginWrapper
{
    public enum Types
    {
        Plugin,
        Website,
        LocalSoftware,
        MyMusic,
    }

    public partial class ConnectDisconnectLocalPluginCommand
    {
    }

    public partial class MyMusicInstance
    {
    }

}
