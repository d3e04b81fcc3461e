/*
 * Provides a draggable splitter that resizes the sibling placed just before it in the parent
 * panel. IsHorizontal chooses the orientation: a horizontal splitter has a fixed height of
 * HorizontalHeight and changes the target's Height, and a vertical one has a fixed width of
 * VerticalWidth and changes its Width. When the control loads it listens to the parent's
 * SizeChanged, records the parent size and caches the target. While ProportionalResize is on and
 * the parent is a DockPanel, a parent resize scales the target by the same ratio. A drag works in
 * three steps: mouse down captures the mouse and seeds the running size, each move adds the
 * pointer delta, and mouse up releases the capture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MoViewsSplitterCtrl.xaml
    /// </summary>
    public partial class MoViewsSplitterCtrl
        : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Defaults to true. When false, ParentSizeChanged returns at once and the target keeps its
        /// explicit size when the parent resizes.
        /// </summary>
        public static readonly DependencyProperty ProportionalResizeProperty =
            DependencyProperty.Register("ProportionalResize", typeof(bool), typeof(MoViewsSplitterCtrl),
                new UIPropertyMetadata(true));

        public bool ProportionalResize
        {
            get { return (bool)GetValue(ProportionalResizeProperty); }
            set { SetValue(ProportionalResizeProperty, value); }
        }

        /// <summary>
        /// The thickness used while horizontal, 4 by default. A change runs updateSize, which
        /// applies it only if the splitter is currently horizontal.
        /// </summary>
        public static readonly DependencyProperty HorizontalHeightProperty =
            DependencyProperty.Register("HorizontalHeight", typeof(double), typeof(MoViewsSplitterCtrl),
                new UIPropertyMetadata(4.0, OnSizeChanged));

        public double HorizontalHeight
        {
            get { return (double)GetValue(HorizontalHeightProperty); }
            set { SetValue(HorizontalHeightProperty, value); }
        }

        /// <summary>
        /// The thickness used while vertical, 4 by default. A change runs updateSize, which applies
        /// it only if the splitter is currently vertical.
        /// </summary>
        public static readonly DependencyProperty VerticalWidthProperty =
            DependencyProperty.Register("VerticalWidth", typeof(double), typeof(MoViewsSplitterCtrl),
                new UIPropertyMetadata(4.0, OnSizeChanged));

        public double VerticalWidth
        {
            get { return (double)GetValue(VerticalWidthProperty); }
            set { SetValue(VerticalWidthProperty, value); }
        }

        /// <summary>
        /// Both style properties share OnStyleChanged, so updateStyle picks HorizontalStyle or
        /// VerticalStyle again to match the current orientation.
        /// </summary>
        public static readonly DependencyProperty HorizontalStyleProperty =
            DependencyProperty.Register("HorizontalStyle", typeof(Style), typeof(MoViewsSplitterCtrl), new PropertyMetadata(null, OnStyleChanged));

        public Style HorizontalStyle
        {
            get { return (Style)GetValue(HorizontalStyleProperty); }
            set { SetValue(HorizontalStyleProperty, value); }
        }

        public static readonly DependencyProperty VerticalStyleProperty =
          DependencyProperty.Register("VerticalStyle", typeof(Style), typeof(MoViewsSplitterCtrl), new PropertyMetadata(null, OnStyleChanged));

        public Style VerticalStyle
        {
            get { return (Style)GetValue(VerticalStyleProperty); }
            set { SetValue(VerticalStyleProperty, value); }
        }

        private static void OnStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MoViewsSplitterCtrl splitter = d as MoViewsSplitterCtrl;
            splitter.updateStyle();
        }

        #region Non Dependency-Properties

        /// <summary>
        /// These are plain fields, not dependency properties, so they can't be bound or styled.
        /// They change only through IsHorizontal and CanResize.
        /// </summary>
        protected bool isHorizontal = true;
        protected bool canResize = true;

        #endregion Non Dependency-Properties

        /// <summary>
        /// constructor
        /// </summary>
        public MoViewsSplitterCtrl()
        {
            // updateSize runs after InitializeComponent, so the default horizontal size (height 4,
            // automatic width) is in place from the start. No Style is chosen here; updateStyle
            // runs only when IsHorizontal or either style property is set.
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(MoViewsSplitterCtrlLoaded);
            this.Unloaded += new RoutedEventHandler(MoViewsSplitterCtrlUnloaded);
            updateSize();
        }

        private void MoViewsSplitterCtrlLoaded(object sender, RoutedEventArgs e)
        {
            // Resizing works only when Parent is a Panel. The parent size recorded here is the
            // baseline for the first proportional ratio in ParentSizeChanged.
            Panel panel = Parent as Panel;

            if (panel == null) return;

            panel.SizeChanged += new SizeChangedEventHandler(ParentSizeChanged);

            previousParentWidth = panel.ActualWidth;
            previousParentHeight = panel.ActualHeight;

            UpdateTargetElement();
        }

        private void MoViewsSplitterCtrlUnloaded(object sender, RoutedEventArgs e)
        {
            Panel panel = Parent as Panel;

            if (panel == null) return;

            // A new delegate for the same method on the same instance compares equal, so this
            // removes the handler added in Loaded.
            panel.SizeChanged -= new SizeChangedEventHandler(ParentSizeChanged);
        }

        /// <summary>
        /// update size if HorizontalHeightProperty or VerticalWidthProperty changes...
        /// </summary>
        /// <param name="d">splitter that should be updated</param>
        /// <param name="e"></param>
        private static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MoViewsSplitterCtrl)d).updateSize();
        }

        /// <summary>
        /// set style depending on IsHorizontal value
        /// </summary>
        protected void updateStyle()
        {
            this.Style = IsHorizontal ? HorizontalStyle : VerticalStyle;
        }

        /// <summary>
        /// update size depending on IsHorizontal value
        /// </summary>
        private void updateSize()
        {
            if (IsHorizontal)
            {
                this.Height = HorizontalHeight;
                // NaN means an automatic size, so layout stretches the splitter along its long
                // side while the other side stays fixed.
                this.Width = double.NaN;
            }
            else
            {
                this.Width = VerticalWidth;
                this.Height = double.NaN;
            }
        }

        // get size value according to orientation
        protected double getSize()
        {
            return IsHorizontal ? HorizontalHeight : VerticalWidth;
        }

        /// <summary>
        /// is this splitter horizontal or vertical
        /// </summary>
        public bool IsHorizontal
        {
            get
            {
                return isHorizontal;
            }
            set
            {
                // Changing the orientation swaps which dimension is fixed and reapplies the
                // matching style.
                isHorizontal = value;
                updateSize();
                updateStyle();
            }
        }

        /// <summary>
        /// Is resizeing of this splitter allowed
        /// </summary>
        public bool CanResize
        {
            get
            {
                return canResize;
            }
            set
            {
                // Only OnMouseEnter and OnMouseDown read this flag. A drag that has already
                // started goes on until mouse up.
                canResize = value;
            }
        }


        /// <summary>
        /// element is the cached resize target, width/height are the running target size during a
        /// drag, and the previous parent size is the divisor for proportional scaling.
        /// </summary>
        private FrameworkElement element;
        private double width, height;
        private double previousParentWidth;
        private double previousParentHeight;

        // find & cache resize target
        private void UpdateTargetElement()
        {
            Panel panel = Parent as Panel;

            if (panel == null)
                return;

            // The target is the child directly before the splitter. For children [list, splitter,
            // preview] the index is 1, so list is resized. At index 0, or -1 when the splitter
            // isn't found, element keeps its earlier value.
            int index = panel.Children.IndexOf(this);

            if (index > 0 && panel.Children.Count > 0)
            {
                element = panel.Children[index - 1] as FrameworkElement;
            }
        }

        private void InvalidateParent()
        {
            Panel panel = Parent as Panel;
            panel.InvalidateMeasure();
        }

        // resize targeted element
        private void SetTargetWidth(double newWidth)
        {
            // The requested width is clamped first to the target's MinWidth and MaxWidth, then to
            // the space left in the panel.
            if (newWidth < element.MinWidth)
                newWidth = element.MinWidth;

            if (newWidth > element.MaxWidth)
                newWidth = element.MaxWidth;

            var panel = Parent as Panel;
            var tf = element.TransformToAncestor(panel) as MatrixTransform;
            // Space left = panel width minus the target's left offset in the panel minus the
            // splitter thickness, so target and splitter both fit. Example: panel 800, offset 0,
            // VerticalWidth 4 gives a limit of 796. The limit applies only to a vertical splitter.
            double remind = panel.ActualWidth - tf.Matrix.OffsetX - VerticalWidth;

            if (!IsHorizontal && newWidth > remind)
                newWidth = remind;

            element.Width = newWidth;

            InvalidateParent();
        }

        // resize targeted element
        private void SetTargetHeight(double newHeight)
        {
            if (newHeight < element.MinHeight)
                newHeight = element.MinHeight;

            if (newHeight > element.MaxHeight)
                newHeight = element.MaxHeight;

            var panel = Parent as Panel;
            var tf = element.TransformToAncestor(panel) as MatrixTransform;
            // The same limit on the vertical axis. Example: panel height 600, target top 50,
            // HorizontalHeight 4 gives at most 546. It applies only to a horizontal splitter.
            double remind = panel.ActualHeight - tf.Matrix.OffsetY - HorizontalHeight;

            if (IsHorizontal && newHeight > remind)
                newHeight = remind;

            element.Height = newHeight;

            InvalidateParent();
        }

        private void ParentSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (ProportionalResize == false)
                return;

            // The SizeChanged subscription accepts any Panel, but scaling happens only when the
            // parent is a DockPanel.
            var panel = Parent as DockPanel;

            if (panel == null)
                return;

            // The ratio of new to old parent size. Example: the width goes from 800 to 1000, the
            // ratio is 1.25, and a target Width of 400 becomes 500 before clamping.
            double deltaWidht = panel.ActualWidth / previousParentWidth;
            double deltaHeight = panel.ActualHeight / previousParentHeight;

            // A stored size of 0 with a non-zero new size gives an infinite ratio, and this check
            // skips scaling in that case.
            if (double.IsInfinity(deltaWidht) == false && element != null)
                SetTargetWidth(element.Width * deltaWidht);

            if (double.IsInfinity(deltaHeight) == false && element != null)
                SetTargetHeight(element.Height * deltaHeight);

            // The baseline moves forward after each resize, so each ratio covers only the latest
            // change.
            previousParentWidth = panel.ActualWidth;
            previousParentHeight = panel.ActualHeight;
        }

        private double AdjustWidth(double dx)
        {
            // The size builds up from the value seeded at mouse down, not from ActualWidth.
            // Returning dx means the whole pointer delta counts as consumed.
            width += dx;
            SetTargetWidth(width);
            return dx;
        }

        private double AdjustHeight(double dy)
        {
            height += dy;
            SetTargetHeight(height);
            return dy;
        }

        /// <summary>
        /// Kept in parent coordinates and moved forward after each move, so each move sees only the
        /// delta since the previous one.
        /// </summary>
        private Point StartDragPoint;

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            if (this.IsEnabled == false)
                return;


            // The cursor shows the resize axis: up-down for a horizontal splitter and left-right
            // for a vertical one, or a plain arrow when resizing is off.
            if (CanResize == false)
            {
                this.Cursor = Cursors.Arrow;
            }
            else
                this.Cursor = IsHorizontal ? Cursors.SizeNS : Cursors.SizeWE;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (this.IsEnabled == false || CanResize == false)
                return;

            if (!IsMouseCaptured)
            {
                // The target is looked up again at each press in case the panel's children
                // changed. The mouse is captured only when a target exists, so a press with no
                // target starts no drag.
                StartDragPoint = e.GetPosition(Parent as IInputElement);
                UpdateTargetElement();

                if (element != null)
                {
                    // The running size is seeded from the rendered size, so the first delta
                    // applies to what the user actually sees.
                    width = element.ActualWidth;
                    height = element.ActualHeight;

                    CaptureMouse();
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (IsMouseCaptured)
            {
                var p = e.GetPosition(Parent as IInputElement);
                // Example for a horizontal splitter: the start is (100,200) and the pointer is at
                // (100,230), so dy = 30, the height grows by 30, and the start point moves to
                // (100,230).
                var d = new Point(p.X - StartDragPoint.X, p.Y - StartDragPoint.Y);

                if (IsHorizontal)
                    d.Y = AdjustHeight(d.Y);
                else
                    d.X = AdjustWidth(d.X);

                StartDragPoint = new Point(StartDragPoint.X + d.X, StartDragPoint.Y + d.Y);
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
            {
                // Releasing the capture ends the drag. The next press seeds width and height again
                // from the target.
                ReleaseMouseCapture();
            }

            base.OnMouseUp(e);
        }
    }
}
