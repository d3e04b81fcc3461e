/*
 * Code-behind for a speed slider whose popup sits centred above the slider's thumb and follows it
 * as the value changes; a reset button sets the slider back to 0.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BelsaTra.Utils;

namespace CytaRo.VideoEditor
{
    public partial class SpeedSliderUserControl : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double),
            typeof(SpeedSliderUserControl));

        /// <summary>
        /// Set when the slider loads and read by the placement callback to centre the popup over
        /// the thumb.
        /// </summary>
        Thumb speedSliderThumb;

        public SpeedSliderUserControl()
        {
            InitializeComponent();
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        void ResetSpeedRatio_Click(object sender, RoutedEventArgs e)
        {
            SpeedSlider.Value = 0;
        }

        void SpeedSlider_Loaded(object sender, RoutedEventArgs e)
        {
            Thumb thumb = speedSliderThumb = GUIUtils.FindVisualChild<Thumb>(sender as Slider);
            if (thumb != null)
            {
                SpeedPopup.PlacementTarget = thumb;
            }
        }

        void SpeedSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Moving the offset up and back leaves it unchanged but makes the popup recompute its
            // placement, so it follows the moving thumb.
            SpeedPopup.VerticalOffset += 1;
            SpeedPopup.VerticalOffset -= 1;
        }

        CustomPopupPlacement[] SpeedPopup_CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
           // With a 12-wide thumb and a 40-by-20 popup, the popup's top-left lands at (-14, -20)
           // relative to the thumb: centred horizontally, with its bottom edge at the thumb's top.
           CustomPopupPlacement placement1 = new CustomPopupPlacement(new Point(
                (speedSliderThumb.ActualWidth - popupSize.Width) / 2.0, - popupSize.Height), PopupPrimaryAxis.Vertical);
            return new CustomPopupPlacement[] { placement1 };
        }
    }
}
