// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ColorMine.ColorSpaces
{
    public partial class Hsb
    {

        public double B { get; set; }

        public double S { get; set; }
        public int H { get; set; }

        public ColorMine.ColorSpaces.To To<T1>()
        {
            return default;
        }
    }

    public partial class Rgb
    {

        public double Compare(ColorMine.ColorSpaces.Rgb second, global::Utils.Cie1976Comparison arg2)
        {
            return default;
        }

        public object B { get; set; }

        public object G { get; set; }

        public object R { get; set; }
        public ColorMine.ColorSpaces.To To<T1>()
        {
            return default;
        }
    }

    public partial class To
    {

        public double B { get; set; }
        public double S { get; set; }

        public object G { get; set; }

        public object R { get; set; }
    }

}
