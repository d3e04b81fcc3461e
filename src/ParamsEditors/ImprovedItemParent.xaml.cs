/*
 * Clips the Item element to the bounds of another element, ClipTarget, and lines AdditionalLayer
 * up with the same horizontal span. Setting ClipTarget moves a SizeChanged handler from the old
 * element to the new one, and each size change of the target recomputes the clip.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CytaRo.ParamsEditors
{
    public partial class ImprovedItemParent : UserControl
    {
        public static readonly DependencyProperty ClipTargetProperty = DependencyProperty.Register(
            "ClipTarget", typeof(FrameworkElement), typeof(ImprovedItemParent), new PropertyMetadata(
                null, (d, e) => (d as ImprovedItemParent).OnClipTargetChanged(e)));

        public ImprovedItemParent()
        {
            InitializeComponent();
        }

        public FrameworkElement ClipTarget {
            get { return (FrameworkElement)GetValue(ClipTargetProperty); }
            set { SetValue(ClipTargetProperty, value); }
        }

        void OnClipTargetChanged(DependencyPropertyChangedEventArgs e)
        {
            // Unhooks the old target so its size changes no longer update this control.
            if (e.OldValue is FrameworkElement oldTargetElement)
                oldTargetElement.SizeChanged -= ClipTarget_SizeChanged;

            if (e.NewValue is FrameworkElement newTargetElement)
                newTargetElement.SizeChanged += ClipTarget_SizeChanged;
        }

        void ClipTarget_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            OnUpdateClip();
        }

        void OnUpdateClip()
        {
            var targetElement = ClipTarget;
            // Without a target, the clip and the margin are reset.
            if (targetElement == null)
            {
                Item.Clip = null;
                AdditionalLayer.Margin = new Thickness(0);
                return;
            }

            // Converts the target's bounds into Item's coordinates.
            Rect rect = targetElement.TransformToVisual(Item).TransformBounds(
                new Rect(0, 0, targetElement.ActualWidth, targetElement.ActualHeight));

            Item.Clip = new RectangleGeometry(rect);
            // Horizontal margins match the clip, so a rect from 20 to 180 in a 200-wide control
            // gives margins of 20 and 20.
            AdditionalLayer.Margin = new Thickness(
                rect.Left, 0, ActualWidth - rect.Right, 0);
        }
    }
}
