// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.BaseServices.DebugUtils
{
    public partial class ScopedTraceNET
    {

        public ScopedTraceNET(string arg1)
        {
        }
        public ScopedTraceNET()
        {
        }
    }
}
