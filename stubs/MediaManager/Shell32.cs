// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Shell32
{
    public enum QUERY_USER_NOTIFICATION_STATE
    {
        QUNS_RUNNING_D3D_FULL_SCREEN,
        QUNS_BUSY,
        QUNS_NOT_PRESENT,
    }
}
