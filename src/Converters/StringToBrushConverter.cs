/*
 * Turns a string into a brush colour through StringToColorUtils, steering generated colours away
 * from up to two configurable blacklisted colours. Each blacklist dependency property's change
 * callback keeps BlackListColors in step, and GetBrush retries with suffixed strings while the
 * colour stays close to any entry. StringToBrushConverterHSB instead derives a colour from the
 * string and scales its saturation and brightness by its S and B properties.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Utils;
using System.Collections.Generic;
using ColorMine.ColorSpaces;
using System.Linq;

namespace CytaRo.Converters
{
    public class StringToBrushConverter : DependencyObject, IValueConverter, IMultiValueConverter
    {
        public static readonly DependencyProperty BlackListColor1Property =
          DependencyProperty.Register("BlackListColor1", typeof(Color), typeof(StringToBrushConverter), new PropertyMetadata(default(Color), (d, e) => (d as StringToBrushConverter).OnBlackListColorChanged(e)));

        public Color BlackListColor1
        {
            get { return (Color)GetValue(BlackListColor1Property); }
            set { SetValue(BlackListColor1Property, value); }
        }

        public static readonly DependencyProperty BlackListColor2Property =
          DependencyProperty.Register("BlackListColor2", typeof(Color), typeof(StringToBrushConverter), new PropertyMetadata(default(Color), (d, e) => (d as StringToBrushConverter).OnBlackListColorChanged(e)));

        public Color BlackListColor2
        {
            get { return (Color)GetValue(BlackListColor2Property); }
            set { SetValue(BlackListColor2Property, value); }
        }

        public List<Color> BlackListColors { get; } = new();

        /// <summary>
        /// Removing the old value before adding the new keeps one entry per property; the default
        /// Color counts as unset and is never added.
        /// </summary>
        private void OnBlackListColorChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is Color oldValue) 
            {
                BlackListColors.Remove(oldValue);
            }

            if (e.NewValue is Color newValue) 
            {
                if (newValue != default)
                {
                    BlackListColors.Add(newValue);
                }
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return GetBrush(value as string, parameter as string, BlackListColors);
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The first value is the string and the second is read as the cover URL, matching the
            // single-value form that takes it from the parameter.
            return GetBrush(values.FirstOrDefault() as string, values.Skip(1).FirstOrDefault() as string, BlackListColors);
        }

        private Brush GetBrush(string str, string coverurl = null, List<Color> blackListColors = null)
        {
            // Null input gives black, and any non-empty cover URL gives a transparent brush.
            if (str == null)
                return Brushes.Black;

            if (!string.IsNullOrEmpty(coverurl))
                return Brushes.Transparent;

            SolidColorBrush brush;
            int i = 0;
            var tmp = str;
            // Each retry colours the original string plus a counter: "abc", then "abc0", "abc1"
            // and so on. The loop stops at the first colour not similar to any blacklisted one or
            // after 50 attempts, the last using "abc48", and returns that colour even if it is
            // still similar.
            do
            {
                brush = Utils.StringToColorUtils.StringToBrush(str, false);
                str = tmp + (i++).ToString();
            }
            while (i < 50 && BlackListColors.Any(c => AreColorsSimilar(c, brush.Color)));
            return brush;
        }

        private static bool AreColorsSimilar(Color c1, Color c2)
        {
            var first = new Rgb
            {
                R = c1.R,
                G = c1.G,
                B = c1.B
            };

            var second = new Rgb
            {
                R = c2.R,
                G = c2.G,
                B = c2.B
            };

            // CIE 1976 delta E, the Euclidean distance in Lab space; below 50 counts as similar.
            double result = first.Compare(second, new Cie1976Comparison());
            return result < 50;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class StringToBrushConverterHSB : DependencyObject, IValueConverter
    {
        /// <summary>
        /// S and B are registered without metadata, so they default to 0; left unset, a B of 0
        /// makes every colour black.
        /// </summary>
        private static readonly DependencyProperty sProperty =
          DependencyProperty.Register("S", typeof(double), typeof(StringToBrushConverterHSB));
        public double S
        {
            get { return (double)GetValue(sProperty); }
            set { SetValue(sProperty, value); }
        }

        private static readonly DependencyProperty bProperty =
          DependencyProperty.Register("B", typeof(double), typeof(StringToBrushConverterHSB));
        public double B
        {
            get { return (double)GetValue(bProperty); }
            set { SetValue(bProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // StringToRGB yields a colour string that ColorConverter parses; a non-string value is
            // passed to it as null.
            Color color = (Color)ColorConverter.ConvertFromString(Utils.StringToColorUtils.StringToRGB(value as string));
            return new SolidColorBrush(ModifyColor(color));
        }

        private Color ModifyColor(Color c)
        {
            var item = new Rgb()
            {
                R = c.R,
                G = c.G,
                B = c.B
            };
            var hsb = item.To<Hsb>();

            // Both are multipliers: S = 0.5 halves saturation and B = 1 keeps brightness.
            hsb.S = S * hsb.S;
            hsb.B = B * hsb.B;

            item = hsb.To<Rgb>();
            // The byte casts truncate the converted components.
            return Color.FromRgb((byte)item.R, (byte)item.G, (byte)item.B);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
