/*
 * Multi-value converter that returns the cover image from values[0] or, without one, a placeholder
 * resource chosen by the bool in values[1].
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.MediaManager
{
    public class GetEditableCoverImageConverter : IMultiValueConverter
    {

#nullable enable
        public object? Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than two values or a non-bool second value gives null; an image is returned
            // whatever the flag says, and true picks the multi-selection placeholder.
            if (values.Length > 1)
            {
                object coverIsMultiVal = values[1];
                if (coverIsMultiVal is bool)
                {
                    bool coverIsMulti = (bool)coverIsMultiVal;
                    if (values[0] is ImageSource source)
                    {
                        return source;
                    }
                    return GUIUtils.GetResource(coverIsMulti ? "im_ItemDisplay_NoAlbum_MultiSel" : "im_ItemDisplay_NoAlbum", null);
                }
            }
            return null;

        }

        /// <summary>
        /// One-way only: converting back always throws.
        /// </summary>
        public object[]? ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
