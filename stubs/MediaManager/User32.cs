// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils
{
    public partial class User32
    {
        public partial class LASTINPUTINFO
        {

            public int dwTime { get; set; }
            public uint cbSize { get; set; }
        }
    }
}
