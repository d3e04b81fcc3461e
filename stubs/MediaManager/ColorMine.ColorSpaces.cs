// Stand-in for the third-party ColorMine library: only the members that this program uses.

namespace ColorMine.ColorSpaces
{
    /// <summary>A colour in one colour space; each converts through RGB.</summary>
    public partial interface IColorSpace
    {
        Rgb ToRgb();

        void FromRgb(Rgb rgb);
    }

    public partial class Rgb : IColorSpace
    {
        public double R { get; set; }

        public double G { get; set; }

        public double B { get; set; }

        public Rgb ToRgb() => new Rgb { R = R, G = G, B = B };

        public void FromRgb(Rgb rgb)
        {
            R = rgb.R; G = rgb.G; B = rgb.B;
        }

        public T To<T>() where T : IColorSpace, new()
        {
            var result = new T();
            result.FromRgb(ToRgb());
            return result;
        }

        /// <summary>Distance of two colours in CIE L*a*b* (CIE76: the Euclidean distance).</summary>
        public double Compare(Rgb second, global::Utils.Cie1976Comparison comparison)
        {
            // This stub ignores the comparison argument and always computes the CIE76 distance
            // inline, whereas ColorMine passes both colours to the given comparison's own Compare.
            double[] a = ToLab(), b = second.ToLab();
            return System.Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[1] - b[1]) * (a[1] - b[1]) + (a[2] - b[2]) * (a[2] - b[2]));
        }

        private double[] ToLab()
        {
            static double lin(double c) { c /= 255d; return c > 0.04045 ? System.Math.Pow((c + 0.055) / 1.055, 2.4) : c / 12.92; }
            static double f(double t) => t > 0.008856 ? System.Math.Pow(t, 1d / 3d) : 7.787 * t + 16d / 116d;
            double r = lin(R), g = lin(G), b = lin(B);
            double x = (r * 0.4124 + g * 0.3576 + b * 0.1805) / 0.95047;
            double y = r * 0.2126 + g * 0.7152 + b * 0.0722;
            double z = (r * 0.0193 + g * 0.1192 + b * 0.9505) / 1.08883;
            return new[] { 116d * f(y) - 16d, 500d * (f(x) - f(y)), 200d * (f(y) - f(z)) };
        }
    }

    /// <summary>Hue (0..360), saturation and brightness (0..1).</summary>
    public partial class Hsb : IColorSpace
    {
        public double H { get; set; }

        public double S { get; set; }

        public double B { get; set; }

        public Rgb ToRgb()
        {
            double c = B * S, h = (H % 360d + 360d) % 360d / 60d, x = c * (1 - System.Math.Abs(h % 2 - 1)), m = B - c;
            double r = 0, g = 0, b = 0;
            if (h < 1) { r = c; g = x; } else if (h < 2) { r = x; g = c; } else if (h < 3) { g = c; b = x; }
            else if (h < 4) { g = x; b = c; } else if (h < 5) { r = x; b = c; } else { r = c; b = x; }
            return new Rgb { R = (r + m) * 255d, G = (g + m) * 255d, B = (b + m) * 255d };
        }

        public void FromRgb(Rgb rgb)
        {
            double r = rgb.R / 255d, g = rgb.G / 255d, b = rgb.B / 255d;
            double max = System.Math.Max(r, System.Math.Max(g, b)), min = System.Math.Min(r, System.Math.Min(g, b)), d = max - min;
            double h = d == 0 ? 0 : max == r ? 60d * ((g - b) / d % 6) : max == g ? 60d * ((b - r) / d + 2) : 60d * ((r - g) / d + 4);
            H = h < 0 ? h + 360d : h;
            S = max == 0 ? 0 : d / max;
            B = max;
        }

        public T To<T>() where T : IColorSpace, new()
        {
            var result = new T();
            result.FromRgb(ToRgb());
            return result;
        }
    }
}
