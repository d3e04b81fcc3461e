// Stand-in for the product's Microsoft.Windows.Shell library: only the members that this program uses.

namespace Microsoft.Windows.Shell
{
    public partial class WindowChrome : System.Windows.Freezable
    {
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new WindowChrome();
        }

        public static readonly System.Windows.DependencyProperty IsHitTestVisibleInChromeProperty = System.Windows.DependencyProperty.RegisterAttached("IsHitTestVisibleInChrome", typeof(bool), typeof(WindowChrome), new System.Windows.PropertyMetadata(default(bool)));

        public static bool GetIsHitTestVisibleInChrome(System.Windows.DependencyObject element)
        {
            return (bool)element.GetValue(IsHitTestVisibleInChromeProperty);
        }

        public static void SetIsHitTestVisibleInChrome(System.Windows.DependencyObject element, bool value)
        {
            element.SetValue(IsHitTestVisibleInChromeProperty, value);
        }

        public static readonly System.Windows.DependencyProperty CaptionHeightProperty = System.Windows.DependencyProperty.Register("CaptionHeight", typeof(double), typeof(WindowChrome), new System.Windows.PropertyMetadata(0.0));

        public double CaptionHeight
        {
            get { return (double)GetValue(CaptionHeightProperty); }
            set { SetValue(CaptionHeightProperty, value); }
        }

        public System.Windows.Thickness GlassFrameThickness { get; set; }

        public System.Windows.CornerRadius CornerRadius { get; set; }

        public System.Windows.Thickness ResizeBorderThickness { get; set; }

        /// <summary>
        /// This stub ignores both arguments and attaches nothing, unlike the library, where the
        /// call sets the chrome on the window so it takes effect.
        /// </summary>
        public static void SetWindowChrome(object arg1, object arg2)
        {
        }
    }
}
