/*
 * Maps an importance value between 0 and 1 to a rank icon index. The icon count is read from the
 * "ranksImageList" application resource once, at construction. Values outside that range, or an
 * empty icon list, give index 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using BelsaTra.Utils;
using log4net;

namespace CytaRo.ArtistBrowser
{
    public class ArtistImportanceToLikelihoodIconConverter : IValueConverter
    {
        int iconCount = 0;
        List<double> likelihoods = new List<double>();

        public ArtistImportanceToLikelihoodIconConverter()
        {
            // Runs at construction, so icons added to the resource later are not counted.
            if (System.Windows.Application.Current.Resources.Contains("ranksImageList"))
            {
                ImageList il = System.Windows.Application.Current.Resources["ranksImageList"] as ImageList;
                if (il != null)
                {
                    iconCount = il.IconCount();
                }
            }

        }

        /// <summary>
        /// return the icon index to be presented for AppearanceCount
        /// </summary>
        /// <param name="value">0..1</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            int iconIndex = 0;
            // Unboxing here throws if the bound value is not a boxed double, for example a float
            // or a null.
            double doubleValue = (double)value;

            if (0.0f <= doubleValue && doubleValue <= 1.0f && iconCount > 0)
            {
                // Uses ceiling, so any positive value reaches at least index 1. With 4 icons, 0
                // gives 0, 0.1 gives 1 and 0.3 gives ceiling(1.2) = 2.
                iconIndex = (ushort)(System.Math.Ceiling(doubleValue*iconCount));
                // Only a value of exactly 1.0 reaches the icon count (4 with 4 icons), so it is
                // clamped to the last index, 3.
                if(iconIndex == iconCount)
                {
                    iconIndex = iconCount - 1;
                }
            }
            return iconIndex;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter,System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }

    }
}
