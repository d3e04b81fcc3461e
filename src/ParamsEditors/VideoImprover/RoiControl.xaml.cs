/*
 * Edits a rectangular region kept in Rect as fractions (0..1) of the control's size. The region is
 * drawn by sizing mainGrid over it, with eight resize thumbs, plus a rectangle and four strips
 * that move it. A press records the start point and pixel rect. Each move rebuilds the rect from
 * those two values and writes it through RectInPixels, where it is clamped and coerced. Release
 * ends the drag and decides again whether moving is allowed. Update and UpdateThumbs lay out the
 * visuals and hide any thumbs outside VisibleRect, and the mouse wheel zooms the rect around the
 * pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CytaRo.ParamsEditors.VideoImprover
{
    public partial class RoiControl
    {
        /// <summary>
        /// Unit square that Rect is kept within. It is also the default for Rect and VisibleRect,
        /// meaning the whole area.
        /// </summary>
        static readonly Rect maxRect = new Rect(0, 0, 1, 1);

        /// <summary>
        /// The change callback refreshes layout and the move-thumb state. The coerce callback
        /// clamps every value into maxRect, including values that come from bindings.
        /// </summary>
        public static readonly DependencyProperty RectProperty = DependencyProperty
            .Register("Rect", typeof(Rect), typeof(RoiControl),
            new PropertyMetadata(maxRect,
                (d, e) => (d as RoiControl).OnRectChanged(),
                OnCoerceRect));

        /// <summary>
        /// True while drag handlers are attached to AllMoveThumbs; it stops them being attached or
        /// removed twice.
        /// </summary>
        bool isMoveEnabled;

        /// <summary>
        /// InitializeComponent must run first so that the thumb fields exist before
        /// InitializeThumbs wires them.
        /// </summary>
        public RoiControl()
        {
            InitializeComponent();
            InitializeThumbs();
        }

        public Rect Rect
        {
            get => (Rect)GetValue(RectProperty);
            // The value is adjusted here and again by coercion. Adjusting a rect that already lies
            // inside the unit square leaves it unchanged.
            set => SetValue(RectProperty, AdjustRect(value));
        }
        /// <summary>
        /// Runs on each Rect change and after a drag ends. If the rect is under 0.8 in width or
        /// height, the body and the strips become drag handles; otherwise they are detached. For
        /// example, 0.9×0.7 enables moving and 0.9×0.85 disables it.
        /// </summary>
        void OnRectChanged()
        {
            Update();
            if (Rect.Width < 0.8 || Rect.Height < 0.8)
            {
                EnableMoveThumbs();
            }
            else
            {
                DisableMoveThumbs();
            }
        }
        /// <summary>
        /// Coercion also catches values set through SetValue or bindings, which skip the CLR
        /// setter.
        /// </summary>
        static object OnCoerceRect(DependencyObject d, object baseValue)
        {
            return AdjustRect((Rect)baseValue);
        }
        /// <summary>
        /// Shifts the rect back inside the unit square before clipping, so it keeps its size where
        /// that fits. For example, (-0.2, 0.1, 0.5, 0.5) becomes (0, 0.1, 0.5, 0.5), and (2, 2,
        /// 0.5, 0.5) becomes (0.5, 0.5, 0.5, 0.5). A side longer than 1 is cut to 1 by the
        /// intersection. Rect.Empty passes through unchanged.
        /// </summary>
        private static Rect AdjustRect(Rect r)
        {
            if (r.X < maxRect.X)
                r.Offset(maxRect.X - r.X, 0);
            if (r.Y < maxRect.Y)
                r.Offset(0, maxRect.Y - r.Y);
            if (r.Right > maxRect.Right)
                r.Offset(maxRect.Right - r.Right, 0);
            if (r.Bottom > maxRect.Bottom)
                r.Offset(0, maxRect.Bottom - r.Bottom);
            r.Intersect(maxRect);
            return r;
        }

        /// <summary>
        /// Pixel view of Rect, scaled by the current ActualWidth and ActualHeight; Empty stays
        /// Empty. The setter raises any side under 5 pixels to 5 and then normalizes. For example,
        /// (20, 10, 3, 50) in a 200×100 control becomes (0.1, 0.1, 0.025, 0.5). Before layout, when
        /// the control has no size, it stores default(Rect), a zero-size rect at the origin.
        /// </summary>
        public Rect RectInPixels
        {
            get
            {
                var r = Rect;
                return r.IsEmpty ? r : new Rect(r.X * ActualWidth, r.Y * ActualHeight,
                    r.Width * ActualWidth, r.Height * ActualHeight);
            }
            set
            {
                if (value.Width < 5) value.Width = 5;
                if (value.Height < 5) value.Height = 5;

                Rect = ActualWidth > 0 && ActualHeight > 0
                    ? new Rect(value.X / ActualWidth, value.Y / ActualHeight,
                    value.Width / ActualWidth, value.Height / ActualHeight) : default;
                value = RectInPixels;
            }
        }

        /// <summary>
        /// Normalized area that is actually visible. UpdateThumbs hides handles outside it and
        /// masks the rectangle to it. The value is not coerced, and each change re-runs Update.
        /// </summary>
        public static readonly DependencyProperty VisibleRectProperty = DependencyProperty
            .Register("VisibleRect", typeof(Rect), typeof(RoiControl),
            new PropertyMetadata(maxRect,
                (d, _) => (d as RoiControl)?.OnVisibleRectChanged())
            );
        public Rect VisibleRect
        {
            get => (Rect)GetValue(VisibleRectProperty);
            set => SetValue(VisibleRectProperty, value);
        }

        void OnVisibleRectChanged() => Update();

        /// <summary>
        /// When true, a size-thumb drag moves the opposite edge by the same amount the other way,
        /// so the rect grows or shrinks about its centre.
        /// </summary>
        public static readonly DependencyProperty IsMirrorEnabledProperty =
            DependencyProperty.Register("IsMirrorEnabled", typeof(bool), typeof(RoiControl));

        public bool IsMirrorEnabled
        {
            get => (bool)GetValue(IsMirrorEnabledProperty);
            set => SetValue(IsMirrorEnabledProperty, value);
        }

        /// <summary>
        /// When true, size-thumb drags are pushed along the rect's current width-to-height ratio.
        /// </summary>
        public static readonly DependencyProperty KeepAspectRatioProperty =
            DependencyProperty.Register("KeepAspectRatio", typeof(bool), typeof(RoiControl));

        public bool KeepAspectRatio
        {
            get => (bool)GetValue(KeepAspectRatioProperty);
            set => SetValue(KeepAspectRatioProperty, value);
        }

        /// <summary>
        /// When true, OnPreviewMouseWheel leaves the rect as it is.
        /// </summary>
        public static readonly DependencyProperty IsMouseWheelDisabledProperty =
            DependencyProperty.Register("IsMouseWheelDisabled", typeof(bool), typeof(RoiControl));

        public bool IsMouseWheelDisabled
        {
            get => (bool)GetValue(IsMouseWheelDisabledProperty);
            set => SetValue(IsMouseWheelDisabledProperty, value);
        }

        public static readonly DependencyProperty RectangleStyleProperty =
            DependencyProperty.Register("RectangleStyle", typeof(Style), typeof(RoiControl));

        public Style RectangleStyle
        {
            get => (Style)GetValue(RectangleStyleProperty);
            set => SetValue(RectangleStyleProperty, value);
        }

        public static readonly DependencyProperty CornerThumbStyleProperty =
            DependencyProperty.Register("CornerThumbStyle", typeof(Style), typeof(RoiControl));

        public Style CornerThumbStyle
        {
            get => (Style)GetValue(CornerThumbStyleProperty);
            set => SetValue(CornerThumbStyleProperty, value);
        }

        public static readonly DependencyProperty EdgeThumbStyleProperty =
            DependencyProperty.Register("EdgeThumbStyle", typeof(Style), typeof(RoiControl));

        public Style EdgeThumbStyle
        {
            get => (Style)GetValue(EdgeThumbStyleProperty);
            set => SetValue(EdgeThumbStyleProperty, value);
        }

        /// <summary>
        /// Each of these properties builds a new list on every access, so callers may filter it
        /// freely. The drag and layout code tells size thumbs apart only by their
        /// HorizontalAlignment and VerticalAlignment.
        /// </summary>
        System.Collections.Generic.List<FrameworkElement> AllSizeThumbs => new System.Collections.Generic.List<FrameworkElement>
        {
            TopLeftThumb, TopThumb, TopRightThumb, RightThumb,
            BottomRightThumb, BottomThumb, BottomLeftThumb, LeftThumb
        };
        System.Collections.Generic.List<FrameworkElement> SizeEdgeThumbs => new System.Collections.Generic.List<FrameworkElement>
        {
            TopThumb, RightThumb, BottomThumb, LeftThumb
        };
        /// <summary>
        /// Membership in this list is how CropThumb_MouseMove chooses between moving the whole rect
        /// and resizing it.
        /// </summary>
        System.Collections.Generic.List<FrameworkElement> AllMoveThumbs => new System.Collections.Generic.List<FrameworkElement>
        {
            Rectangle, LeftMoveThumb, TopMoveThumb, RightMoveThumb, BottomMoveThumb
        };

        /// <summary>
        /// Size thumbs get their handlers once, for the control's lifetime. Move thumbs are
        /// attached and detached by EnableMoveThumbs and DisableMoveThumbs.
        /// </summary>
        private void InitializeThumbs()
        {
            foreach(var fe in AllSizeThumbs)
            {
                var t = fe as UIElement;
                t.MouseDown += CropThumb_MouseDown;
                t.MouseMove += CropThumb_MouseMove;
                t.MouseUp += CropThumb_MouseUp;
            }
        }

        void EnableMoveThumbs()
        {
            // Skipped while a drag is running, so handlers are not swapped under a captured
            // element. MouseUp calls OnRectChanged to apply the state that was held back.
            if (isMoveEnabled || cropThumbInitialPoint != null)
                return;
            foreach (var fe in AllMoveThumbs)
            {
                fe.Cursor = Cursors.SizeAll;
                fe.MouseDown += CropThumb_MouseDown;
                fe.MouseMove += CropThumb_MouseMove;
                fe.MouseUp += CropThumb_MouseUp;
            }
            // A transparent fill makes the interior hit-testable so it can be grabbed, whereas the
            // null fill set on disable lets clicks pass through.
            Rectangle.Fill = Brushes.Transparent;
            isMoveEnabled = true;
        }
        void DisableMoveThumbs()
        {
            if (!isMoveEnabled || cropThumbInitialPoint != null)
                return;
            foreach (var fe in AllMoveThumbs)
            {
                fe.Cursor = Cursors.Arrow;
                fe.MouseDown -= CropThumb_MouseDown;
                fe.MouseMove -= CropThumb_MouseMove;
                fe.MouseUp -= CropThumb_MouseUp;
            }

            Rectangle.Fill = null;
            isMoveEnabled = false;
        }

        /// <summary>
        /// Mouse position at the press, or null when no drag is active. Its null state gates
        /// MouseMove and both move-thumb toggles. It is taken with GetPosition(null), so it is not
        /// measured against the thumb that moves.
        /// </summary>
        Point? cropThumbInitialPoint;
        /// <summary>
        /// Pixel rect at the press. Each move recomputes from this rect plus the total offset, so
        /// per-event errors do not build up.
        /// </summary>
        Rect cropInitialRect;

        /// <summary>
        /// Mouse capture keeps move and up events coming when the pointer leaves the pressed
        /// element. Marking the event handled stops the press from reaching other handlers.
        /// </summary>
        void CropThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var t = sender as FrameworkElement;
            cropThumbInitialPoint = Mouse.GetPosition(null);
            cropInitialRect = RectInPixels;
            t.CaptureMouse();
            e.Handled = true;
        }

        void CropThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (cropThumbInitialPoint == null)
                return;

            var fe = sender as FrameworkElement;
            var p = Mouse.GetPosition(null) - cropThumbInitialPoint.Value;
            var r = cropInitialRect;

            // A move has no limit here: the pixel setter's coercion shifts the rect back inside
            // and keeps its size.
            if (AllMoveThumbs.Contains(fe))
            {
                r.Offset(p);
            }
            else
            {
                // With mirroring, a side may move inward by at most half the size (mul 0.5). The
                // outward limit is the smaller of this edge's room and the opposite edge's room.
                var mir = IsMirrorEnabled;
                var mul = mir ? 0.5 : 1;

                switch (fe.VerticalAlignment)
                {
                    case VerticalAlignment.Top:
                        // For example, with Top 50 and Bottom 150 in a 400-pixel control, p.Y is
                        // kept in [-50, 100], or in [-50, 50] when mirrored.
                        var minY = Math.Max(-r.Top, mir ? r.Bottom - ActualHeight : -r.Top);
                        p.Y = Limit(minY, p.Y, r.Height * mul);
                        break;
                    case VerticalAlignment.Bottom:
                        var maxY = Math.Min(ActualHeight - r.Bottom, mir ? r.Top : ActualHeight - r.Bottom);
                        p.Y = Limit(-r.Height * mul, p.Y, maxY);
                        break;
                }
                switch (fe.HorizontalAlignment)
                {
                    case HorizontalAlignment.Left:
                        var minX = Math.Max(-r.Left, mir ? r.Right - ActualWidth : -r.Left);
                        p.X = Limit(minX, p.X, r.Width * mul);
                        break;
                    case HorizontalAlignment.Right:
                        var maxX = Math.Min(ActualWidth - r.Right, mir ? r.Left : ActualWidth - r.Right);
                        p.X = Limit(-r.Width * mul, p.X, maxX);
                        break;
                }

                // Projects the offset onto the rect's diagonal. One candidate follows the
                // horizontal drag and one follows the vertical, and the longer wins. Top-right and
                // bottom-left corners use the other diagonal, so the ratio is negated. For
                // example, a 200×100 rect dragged by (30, 5) at the bottom-right gives (30, 15).
                if (KeepAspectRatio)
                {
                    double aspectRatio = r.Width / r.Height;
                    if (fe == TopRightThumb || fe == BottomLeftThumb)
                        aspectRatio = -aspectRatio;
                    var x = new Vector(p.X, p.X / aspectRatio);
                    var y = new Vector(p.Y * aspectRatio, p.Y);
                    p = x.LengthSquared > y.LengthSquared ? x : y;
                }

                // With mirroring, the size changes by twice the edge offset and the origin shifts
                // for Bottom and Right drags too. For example, a mirrored Bottom drag of 10 moves
                // Y by -10 and adds 20 to Height.
                mul = mir ? 2 : 1;
                switch (fe.VerticalAlignment)
                {
                    case VerticalAlignment.Top:
                        r = new Rect(r.X, r.Y + p.Y, r.Width, r.Height - p.Y * mul);
                        break;
                    case VerticalAlignment.Bottom:
                        r = new Rect(r.X, r.Y - p.Y * (mir ? 1 : 0), r.Width, r.Height + p.Y * mul);
                        break;
                }
                switch (fe.HorizontalAlignment)
                {
                    case HorizontalAlignment.Left:
                        r = new Rect(r.X + p.X, r.Y, r.Width - p.X * mul, r.Height);
                        break;
                    case HorizontalAlignment.Right:
                        r = new Rect(r.X - p.X * (mir ? 1 : 0), r.Y, r.Width + p.X * mul, r.Height);
                        break;
                }
            }

            // Goes through the pixel setter, so the 5-pixel minimum and the coercion apply. Update
            // is called explicitly because OnRectChanged runs only when the stored value actually
            // changes.
            RectInPixels = r;
            Update();
        }

        /// <summary>
        /// Clearing the start point before OnRectChanged lets the held-back move-thumb state take
        /// effect.
        /// </summary>
        void CropThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            cropThumbInitialPoint = null;
            (sender as FrameworkElement).ReleaseMouseCapture();
            OnRectChanged();
        }

        /// <summary>
        /// Guards Update against re-entry while it is changing layout values.
        /// </summary>
        bool updating;

        void OnSizeChanged(object sender, SizeChangedEventArgs e) => Update();

        /// <summary>
        /// Places mainGrid over the rect in pixels and refreshes the thumbs. It does nothing before
        /// the control has a size or when the rect is empty.
        /// </summary>
        void Update()
        {
            var r = RectInPixels;
            if (updating)
                return;
            if (ActualWidth == 0 || ActualHeight == 0 || r.IsEmpty)
                return;
            updating = true;
            mainGrid.Margin = new Thickness(r.X, r.Y, 0, 0);
            mainGrid.Width = r.Width;
            mainGrid.Height = r.Height;
            UpdateThumbs();

            // These checks run after UpdateThumbs, which resets every opacity to 1, so this hiding
            // is not undone. They read the sizes from the last layout pass, not the ones just
            // assigned.
            if (mainGrid.ActualHeight < 2 * LeftThumb.ActualHeight)
                LeftThumb.Opacity = RightThumb.Opacity = 0;
            if (mainGrid.ActualWidth < 2 * TopThumb.ActualWidth)
                TopThumb.Opacity = BottomThumb.Opacity = 0;
            updating = false;
        }

        void UpdateThumbs()
        {
            // Returns before the opacity reset, which leaves the thumbs and the mask as they were.
            var v = VisibleRect;
            if (v.IsEmpty)
                return;

            // Grown by 1 pixel on each side, so an edge lying exactly on the visible border still
            // counts as inside.
            var visibleThimbRect = new Rect(
                v.X * ActualWidth - 1,
                v.Y * ActualHeight - 1,
                v.Width * ActualWidth + 2,
                v.Height * ActualHeight + 2);

            var cropRect = RectInPixels;

            var allThumbs = AllSizeThumbs;
            allThumbs.ForEach(t => t.Opacity = 1);

            // Alignment also matches the corner thumbs. For example, TopLeftThumb is hidden if
            // either its left edge or its top edge lies outside.
            if (cropRect.Left < visibleThimbRect.Left || cropRect.Left > visibleThimbRect.Right)
                allThumbs.Where(t => t.HorizontalAlignment == HorizontalAlignment.Left).ToList().ForEach(t => t.Opacity = 0);
            if (cropRect.Right < visibleThimbRect.Left || cropRect.Right > visibleThimbRect.Right)
                allThumbs.Where(t => t.HorizontalAlignment == HorizontalAlignment.Right).ToList().ForEach(t => t.Opacity = 0);
            if (cropRect.Top < visibleThimbRect.Top || cropRect.Top > visibleThimbRect.Bottom)
                allThumbs.Where(t => t.VerticalAlignment == VerticalAlignment.Top).ToList().ForEach(t => t.Opacity = 0);
            if (cropRect.Bottom < visibleThimbRect.Top || cropRect.Bottom > visibleThimbRect.Bottom)
                allThumbs.Where(t => t.VerticalAlignment == VerticalAlignment.Bottom).ToList().ForEach(t => t.Opacity = 0);

            // The clip moves into the rectangle's own coordinates and shrinks by 1 pixel. The
            // brush maps cropRect.Size in absolute units onto the element, so one unit is one
            // pixel. If no part is visible, the empty clip masks out the whole rectangle.
            var clipRect = Rect.Intersect(cropRect, visibleThimbRect);
            if (!clipRect.IsEmpty)
            {
                clipRect.Offset(-cropRect.X, -cropRect.Y);
                clipRect.Inflate(-1, -1);
            }

            var drawing = new GeometryDrawing(Brushes.White, null, new RectangleGeometry(clipRect));
            Rectangle.OpacityMask = new DrawingBrush(drawing)
            {
                Viewbox = new Rect(new Point(), cropRect.Size),
                ViewboxUnits = BrushMappingMode.Absolute,
                Viewport = new Rect(0, 0, 1, 1),
                ViewportUnits = BrushMappingMode.RelativeToBoundingBox
            };

            // Update horizontal thumbs
            var thumb = TopThumb;
            // Centres the top and bottom thumbs on the visible part of the edge. For example, with
            // the crop at 100..300 and the visible area at -1..201, the clipped centre is 150.5
            // against 200, so dxc is -49.5 and the thumbs shift left.
            var imageCenterX = (cropRect.Left + cropRect.Right) / 2;
            var clippedCenterX = (Math.Max(visibleThimbRect.Left, cropRect.Left) + Math.Min(visibleThimbRect.Right, cropRect.Right)) / 2;
            var dxc = clippedCenterX - imageCenterX;

            var marginH = new Thickness((cropRect.Width - thumb.Width) / 2 + dxc, -thumb.Height / 2,
                (cropRect.Width - thumb.Width) / 2 - dxc, -thumb.Height / 2);

            // Hides the top and bottom thumbs when their centre would come within 30 pixels of a
            // side. For example, a 50-pixel crop with a 20-pixel thumb gives 15 + 10 = 25, so they
            // are hidden.
            if (marginH.Left + thumb.ActualWidth / 2 < 30 || marginH.Right + thumb.ActualWidth / 2 < 30)
                allThumbs.Where(t => t.HorizontalAlignment == HorizontalAlignment.Center).ToList().ForEach(t => t.Opacity = 0);

            allThumbs.Where(t => t.Opacity > 0 && t.HorizontalAlignment == HorizontalAlignment.Center).ToList().ForEach(t => t.Margin = marginH);

            // Update vertical thumbs
            thumb = LeftThumb;
            // Same scheme on the vertical axis for the left and right thumbs.
            var imageCenterY = (cropRect.Top + cropRect.Bottom) / 2;
            var clippedCenterY = (Math.Max(visibleThimbRect.Top, cropRect.Top) + Math.Min(visibleThimbRect.Bottom, cropRect.Bottom)) / 2;
            var dyc = clippedCenterY - imageCenterY;

            var marginV = new Thickness(-thumb.Width / 2, (cropRect.Height - thumb.Height) / 2 + dyc,
                -thumb.Width / 2, (cropRect.Height - thumb.Height) / 2 - dyc);

            if (marginV.Top + thumb.ActualHeight / 2 < 30 || marginV.Bottom + thumb.ActualHeight / 2 < 30)
                allThumbs.Where(t => t.VerticalAlignment == VerticalAlignment.Center).ToList().ForEach(t => t.Opacity = 0);

            allThumbs.Where(t => t.Opacity > 0 && t.VerticalAlignment == VerticalAlignment.Center).ToList().ForEach(t => t.Margin = marginV);
        }

        /// <summary>
        /// Zooms around the pointer and keeps the point under it fixed. Wheel-up scales by 0.9, and
        /// zero or negative deltas scale by 1/0.9; only the sign is used. For example, with the
        /// pointer at x=100 and a rect at X 50 and width 200, wheel-up gives X 55 and width 180.
        /// The result goes through the pixel setter's clamping.
        /// </summary>
        void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (IsMouseWheelDisabled)
                return;
            var growth = e.Delta > 0 ? 0.9 : 1 / 0.9;
            var mp = e.GetPosition(this);
            var r = RectInPixels;
            var rz = new Rect(mp.X - (mp.X - r.X) * growth,
                              mp.Y - (mp.Y - r.Y) * growth,
                              r.Width * growth,
                              r.Height * growth);
            RectInPixels = rz;
        }

        /// <summary>
        /// If min exceeds max, min wins because Max is applied last.
        /// </summary>
        private static double Limit(double min, double value, double max)
        {
            return Math.Max(min, Math.Min(value, max));
        }
    }
}
