// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils.Win32Structures
{
    public partial class MINMAXINFO
    {
        public POINT ptMaxTrackSize { get; set; } = new POINT();
    }

    public partial class POINT
    {

        public int y { get; set; }
        public int x { get; set; }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public partial struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
