/*
 * Maps a TabResNames value to an integer image index. The indexes are not contiguous: 4, 8 and 11
 * through 13 are unassigned here, and any other tab yields null. The value must unbox to
 * TabResNames, or the cast in the switch throws.
 */
using System;
using System.Windows.Data;
using TormeraComponents;

namespace CytaRo.MainWndConverters
{
    public class TabResourceTypeToImageIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For example, Tab_YouTube gives 9 and Tab_History gives 14; the numbers are positions
            // in an image list, not an enum order.
            switch ((TabResNames)value)
            {
                case TabResNames.Tab_Library:
                    return 0;

				case TabResNames.Tab_VideoGallery:
                    return 1;
				
                case TabResNames.Tab_Media:
                    return 2;
				
                case TabResNames.Tab_Wishlist:
                    return 3;

                case TabResNames.Tab_SW:
                    return 5;

                case TabResNames.Tab_Flickr:
                    return 6;

                case TabResNames.Tab_Facebook:
                    return 7;

                case TabResNames.Tab_YouTube:
                    return 9;

                case TabResNames.Tab_BandCamp:
                    return 10;

                case TabResNames.Tab_History:
                    return 14;

				case TabResNames.Tab_Symphony:
					return 15;

                case TabResNames.Tab_NetStream:
                    return 16;

                case TabResNames.StreamRecorder:
                    return 17;

                // Returning null rather than an index leaves the binding with no image for tabs
                // missing from the switch.
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("not supported!");
        }
    }
}
