/*
 * Picks a background brush for a video item state. Five of the brushes come from application
 * resources through GUIUtils.GetResource and are looked up once, when the class is first used;
 * Available uses a fixed BlueViolet brush. Any value that is not a state gets the not-available
 * brush.
 */
using Capture;
using BelsaTra.Utils;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.CaptureConverters
{
    public class VideoItemStateToBackgroundConverter : IValueConverter
    {
        /// <summary>
        /// A lookup result that is not a Brush becomes null through the as cast, and that null is
        /// then returned for its states.
        /// </summary>
        static Brush NotAvailableBrush = GUIUtils.GetResource("Brush_NotRecordingBG", null) as Brush;
        static Brush RecordedBrush = GUIUtils.GetResource("Brush_RecordingFinishedBG", null) as Brush;
        static Brush AvailableBrush = new SolidColorBrush(System.Windows.Media.Colors.BlueViolet);
        /// <summary>
        /// Filtered reads the same Brush_NotRecordingBG resource as NotAvailable, so both states
        /// look alike.
        /// </summary>
        static Brush FilteredBrush = GUIUtils.GetResource("Brush_NotRecordingBG", null) as Brush;
        static Brush RecordingBrush = GUIUtils.GetResource("Brush_CurrentlyRecordingBG", null) as Brush;
        static Brush ErrorBrush = GUIUtils.GetResource("Brush_WarningStrongBG", null) as Brush;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This check also catches null and boxed values of other types.
            if (!(value is VideoItemState))
                return NotAvailableBrush;


            // Default for an enum value that matches none of the listed cases.
            Brush brushValue = NotAvailableBrush;

            switch((VideoItemState)value)
            { 
            case VideoItemState.NotAvailable:
                brushValue = NotAvailableBrush;
                break;
            case VideoItemState.Recorded:
                brushValue = RecordedBrush;
                break;
            case VideoItemState.Available:
                brushValue = AvailableBrush;
                break;
            case VideoItemState.Filtered:
                brushValue = FilteredBrush;
                break;
            case VideoItemState.Recording:
                brushValue = RecordingBrush;
                break;
            case VideoItemState.Error:
                brushValue = ErrorBrush;
                break;
            }

            return brushValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("VideoItemStateToBackgroundConverter ConvertBack not supported!");
        }
    }
}
