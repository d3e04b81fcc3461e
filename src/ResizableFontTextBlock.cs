/*
 * Scales a text block's font size linearly with the height of another element. Setting
 * HeightAdjustingControl moves a SizeChanged subscription onto the new element. Each resize of
 * that element maps its ActualHeight, between its MinHeight and MaxHeight, onto the range
 * MinFontSize to MaxFontSize. The constructor fixes left and center alignment, block line height
 * and character ellipsis trimming.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class ResizableFontTextBlock : TextBlock
    {
        public static readonly DependencyProperty MinFontSizeProperty = DependencyProperty.Register(nameof(MinFontSize), typeof(int), typeof(ResizableFontTextBlock));

        public static readonly DependencyProperty MaxFontSizeProperty = DependencyProperty.Register(nameof(MaxFontSize), typeof(int), typeof(ResizableFontTextBlock));

        public static readonly DependencyProperty HeightAdjustingControlProperty = DependencyProperty.Register(
            nameof(HeightAdjustingControl),
            typeof(FrameworkElement),
            typeof(ResizableFontTextBlock),
            new PropertyMetadata(null, onHeightAdjustingControlChanged));

        private FrameworkElement currentHeightAdjustingControl;

        public int MinFontSize
        {
            get { return (int)GetValue(MinFontSizeProperty); }
            set { SetValue(MinFontSizeProperty, value); }
        }

        public int MaxFontSize
        {
            get { return (int)GetValue(MaxFontSizeProperty); }
            set { SetValue(MaxFontSizeProperty, value); }
        }

        public ResizableFontTextBlock()
        {
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Center;
            LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
            TextTrimming = TextTrimming.CharacterEllipsis;
        }

        private void AutoResizableFontTextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The element needs a finite MaxHeight above its MinHeight, because otherwise the
            // divisor below would be zero, negative or infinite. In that case the heights are
            // logged and the font size is left unchanged.
            if ((currentHeightAdjustingControl.MaxHeight >= double.PositiveInfinity) || (currentHeightAdjustingControl.MaxHeight <= currentHeightAdjustingControl.MinHeight))
            {
                RSLogger.RSLogManager.DefaultLogger.Error($"AutoResizableFontTextBlock_SizeChanged : MaxHeight={currentHeightAdjustingControl.MaxHeight}, MinHeight={currentHeightAdjustingControl.MinHeight}");
                return;
            }
            // Example: MinHeight 20, MaxHeight 60 and ActualHeight 40 give a ratio of 0.5, so with
            // fonts 10 to 20 the size becomes 15. A height outside the range gives a ratio outside
            // 0 to 1, and the result is not clamped.
            var ration = (currentHeightAdjustingControl.ActualHeight - currentHeightAdjustingControl.MinHeight) / (currentHeightAdjustingControl.MaxHeight - currentHeightAdjustingControl.MinHeight);
            FontSize = MinFontSize + (MaxFontSize - MinFontSize) * ration;
        }

        private static void onHeightAdjustingControlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null or non-element new value is ignored, so the previous subscription stays in
            // place.
            if (e.NewValue is FrameworkElement fe)
                (d as ResizableFontTextBlock).setControllingResizableControl(fe);
        }

        public FrameworkElement HeightAdjustingControl
        {
            get { return GetValue(HeightAdjustingControlProperty) as FrameworkElement; }
            set { SetValue(HeightAdjustingControlProperty, value); }
        }

        protected void setControllingResizableControl(FrameworkElement fe)
        {
            // Unsubscribing from the previous element first means only one element drives the font
            // size.
            if (currentHeightAdjustingControl != null)
                currentHeightAdjustingControl.SizeChanged -= AutoResizableFontTextBlock_SizeChanged;
            currentHeightAdjustingControl = fe;
            currentHeightAdjustingControl.SizeChanged += AutoResizableFontTextBlock_SizeChanged;
        }
    }
}
