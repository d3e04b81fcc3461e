// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils.Win32Defs
{
    public partial class Win32Defs
    {
        public static BelsaTra.Utils.Win32Defs.WMInfo WM { get; set; } = new BelsaTra.Utils.Win32Defs.WMInfo();
    }

    public partial class WMInfo
    {

        public object WM_LBUTTONDOWN { get; set; } = 0x0201;
        public object WM_MOUSEMOVE { get; set; } = 0x0200;
    }

}
