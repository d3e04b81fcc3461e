/*
 * Chooses a text brush for a video item state. Recording and Error use the active text brush;
 * every other state, and any value that is not a state, uses the inactive one. Both brushes are
 * read from application resources once, when the class is first used.
 */
using Capture;
using BelsaTra.Utils;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.CaptureConverters
{
    public class VideoItemStateToTextColorConverter : IValueConverter
    {
        /// <summary>
        /// A lookup result that is not a Brush becomes null through the as cast, and that null is
        /// then returned.
        /// </summary>
        static Brush InactiveBrush = GUIUtils.GetResource("TormeraSkinFGColorInactive", null) as Brush;
        static Brush ActiveBrush = GUIUtils.GetResource("ColorTextPrimaryActive", null) as Brush;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is VideoItemState))
                return InactiveBrush;


            // Default for an enum value that matches none of the cases below.
            Brush brushValue = InactiveBrush;

            // Four of the six cases reassign the inactive default, so only Recording and Error
            // change the result.
            switch((VideoItemState)value)
            { 
            case VideoItemState.NotAvailable:
                brushValue = InactiveBrush;
                break;
            case VideoItemState.Recorded:
                brushValue = InactiveBrush;
                break;
            case VideoItemState.Available:
                brushValue = InactiveBrush;
                break;
            case VideoItemState.Filtered:
                brushValue = InactiveBrush;
                break;
            case VideoItemState.Recording:
                brushValue = ActiveBrush;
                break;
            case VideoItemState.Error:
                brushValue = ActiveBrush;
                break;
            }

            return brushValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("VideoItemStateToTextColorConverter ConvertBack not supported!");
        }
    }
}
