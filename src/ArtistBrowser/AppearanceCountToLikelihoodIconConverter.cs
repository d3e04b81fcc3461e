/*
 * Maps an appearance count to the index of a rank icon. Initialize reads the icon count from the
 * "ranksImageList" application resource and builds ascending thresholds, one fewer than the icon
 * count. Convert then counts how many thresholds the value exceeds. Initialize must run before
 * Convert, since until then the icon count is zero and Convert returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using BelsaTra.Utils;
using log4net;

namespace CytaRo.ArtistBrowser
{
    public class AppearanceCountToLikelihoodIconConverter : IValueConverter
    {
        /// <summary>
        /// Stays zero when the resource is missing or is not an ImageList, which makes Convert
        /// return null.
        /// </summary>
        int iconCount=0;
        List<double> likelihoods = new List<double>();


        //------------------------------------------------------------
        // Initialize
        //------------------------------------------------------------
        public void Initialize(uint maxAppearanceCount)
        {
            if (System.Windows.Application.Current.Resources.Contains("ranksImageList"))
            {
                ImageList il = System.Windows.Application.Current.Resources["ranksImageList"] as ImageList;
                if (il != null)
                {
                    iconCount = il.IconCount();
                }
            }

            // Clearing lets Initialize be called again with a new maximum without keeping old
            // thresholds.
            likelihoods.Clear();
            uint intervalFactor = CalculateIntervalFactor();
            // The subtraction is done in floating point, so it does not wrap around the way uint
            // arithmetic would. With 3 icons and a maximum of 15, the factor is 7 and the width is
            // 2.
            double intervalWidth = (maxAppearanceCount - 1f) / (double)intervalFactor;
            double value = 1.0;
            double rValue = 0;
            // Each threshold adds the current width and then doubles it, so the gaps grow
            // geometrically. For the example above the thresholds are 3 and 7.
            for (ushort i = 1; i < iconCount; i++)
            {
                value += intervalWidth;
                intervalWidth *= 2;
                // Flooring is used unless it would not exceed the previous threshold; ceiling is
                // used then, which keeps small widths from producing repeated integer thresholds.
                if (System.Math.Floor(value) > rValue)
                {
                    value = System.Math.Floor(value);
                }
                else
                {
                    value = System.Math.Ceiling(value);
                }
                rValue = (double) value;
                likelihoods.Add(rValue);
            }
        }

        /// <summary>
        /// return the icon index to be presented for AppearanceCount
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed uint is accepted; any other type, or an empty icon list, yields null.
            if (value is uint && iconCount>0)
            {
                uint appearanceCount = (uint)value;
                ushort iconIndex = 0;
                foreach(double likelihood in likelihoods)
                {
                    double rLikelihood = (double)likelihood;
                    // With thresholds 3 and 7, counts 0 to 3 give index 0, counts 4 to 7 give 1,
                    // and larger counts give 2.
                    if (appearanceCount <= rLikelihood)
                    {
                        break;
                    }
                    iconIndex++;
                }
                return iconIndex;
            }
            return null;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter,System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }

        /// <summary>
        /// Computes 2^n − 1 for n icons by repeated doubling plus one, which equals 1 + 2 + 4 + …
        /// across the doubling widths. Three icons give 7.
        /// </summary>
        private uint CalculateIntervalFactor()
        {
            uint value = 1;
            for (ushort i = 1; i < iconCount; i++)
            {
                value *= 2;
                value ++;
            }
            return value;
        }

    }
}
