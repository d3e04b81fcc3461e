// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ColorPickerControl
{
    public partial class ColorChangedEventArgs : System.EventArgs
    {
        public object ColorIndex { get; set; }
    }
}
