/*
 * Shows images on WPF elements through attached properties: a Path (one string or a list of
 * strings) is loaded asynchronously through ImageCache into ImageSource, and a Placeholder (an
 * ImageSource or a Geometry) is kept in ImagePlaceholderInternal. Whenever either of those two
 * values changes, OnUpdateSource picks the loaded image or, if there is none, the placeholder,
 * writes it to an Image or ImageRounded, and flags placeholder use so PlaceholderPadding can be
 * applied as Margin. CornerRadius and IsCircle clip the element through a private behavior that is
 * attached only once the element has loaded. GetImages loads up to a given number of images from
 * media files for callers in the assembly.
 */
using TormeraComponents.Utils;
using BelsaTra.Utils;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using global::MediaManager.ViewModel;
using RelativeRect = System.Windows.Rect;

namespace CytaRo.MediaManager
{
    public class MoImageHelper
    {
        #region ImageSource

        /// <summary>
        /// The result of the last Path load; any change routes through OnUpdateSource, so clearing
        /// it shows the placeholder.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.RegisterAttached(
                "ImageSource",
                typeof(ImageSource),
                typeof(MoImageHelper),
                new PropertyMetadata(null, (d, e) => OnUpdateSource(d)));

        public static ImageSource GetImageSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageSourceProperty);
        }

        public static void SetImageSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageSourceProperty, value);
        }

        #endregion ImageSource

        #region ImagePlaceholderInternal

        /// <summary>
        /// An ImageSource that is this exact instance is handled the same as null in
        /// OnUpdateSourceImpl; the comparison is by reference.
        /// </summary>
        private static readonly ImageSource nullImage = new BitmapImage();

        /// <summary>
        /// Holds the ImageSource built from Placeholder, so a Geometry is turned into an image only
        /// once per Placeholder change; a change here also re-runs OnUpdateSource.
        /// </summary>
        public static readonly DependencyProperty ImagePlaceholderInternalProperty =
            DependencyProperty.RegisterAttached(
                "ImagePlaceholderInternal",
                typeof(ImageSource),
                typeof(MoImageHelper),
                new PropertyMetadata(null, (d, e) => OnUpdateSource(d)));

        private static ImageSource GetPlaceholderInternal(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImagePlaceholderInternalProperty);
        }

        private static void SetPlaceholderInternal(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImagePlaceholderInternalProperty, value);
        }

        #endregion ImagePlaceholderInternal

        #region Path

        /// <summary>
        /// Accepts a single string, any IEnumerable&lt;string&gt; or a StringCollection; the paths
        /// are tried in order and the first that loads wins.
        /// </summary>
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.RegisterAttached(
                "Path",
                typeof(object),
                typeof(MoImageHelper),
                new PropertyMetadata(null, OnPathChanged));

        public static object GetPath(DependencyObject obj)
        {
            return obj.GetValue(PathProperty);
        }

        public static void SetPath(DependencyObject obj, object value)
        {
            obj.SetValue(PathProperty, value);
        }

        /// <summary>
        /// A per-element counter that is raised on each Path change so a stale async load can
        /// recognise that it was superseded.
        /// </summary>
        public static readonly DependencyProperty RevisionProperty =
            DependencyProperty.RegisterAttached(
                "Revision",
                typeof(int),
                typeof(MoImageHelper));

        private static int GetRevision(DependencyObject obj)
        {
            return (int)obj.GetValue(RevisionProperty);
        }

        private static void SetRevision(DependencyObject obj, int value)
        {
            obj.SetValue(RevisionProperty, value);
        }

        private static async void OnPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Clearing first makes the placeholder show while the new paths load.
            SetImageSource(d, null);

            // Example: Path set to A (revision 1), then to B (revision 2) before A finishes; when
            // A's load resumes, GetRevision returns 2, not 1, so A's image is dropped.
            var revision = GetRevision(d);
            revision++;
            SetRevision(d, revision);

            ImageSource img = null;
            // A plain string is not an IEnumerable<string>, so it falls through to the single-item
            // array; a null value becomes a one-element array holding null, which NotNullOrEmpty
            // then filters.
            var list = (e.NewValue as IEnumerable<string>) ?? (e.NewValue as StringCollection)?.OfType<string>() ?? new[] { e.NewValue as string };
            var paths = list.NotNullOrEmpty().Distinct().ToList();
            foreach (var path in paths)
            {
                // Paths load one after another, not in parallel, and the loop stops at the first
                // non-null image; if none loads, img stays null and the placeholder stays visible.
                img = await GetImage(path);
                if (img != null)
                {
                    break;
                }
            }

            if (GetRevision(d) == revision)
            {
                SetImageSource(d, img);
            }
        }

        #endregion

        #region Placeholder

        public static readonly DependencyProperty PlaceholderProperty =
            DependencyProperty.RegisterAttached(
                "Placeholder",
                typeof(object),
                typeof(MoImageHelper),
                new PropertyMetadata(null, OnPlaceholderChanged));

        public static void SetPlaceholder(DependencyObject obj, object value)
        {
            obj.SetValue(PlaceholderProperty, value);
        }

        public static object GetPlaceholder(DependencyObject obj)
        {
            return obj.GetValue(PlaceholderProperty);
        }

        private static void OnPlaceholderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ImageSource img = null;

            // Only ImageSource and Geometry produce a placeholder; any other value, null included,
            // clears it.
            switch (e.NewValue)
            {
                case ImageSource image:
                    img = image;
                    break;

                case Geometry geometry:
                    img = new DrawingImage
                    {
                        Drawing = new GeometryDrawing
                        {
                            Geometry = geometry,
                            Brush = TextBlock.GetForeground(d),
                        }
                    };
                    break;
            }
            SetPlaceholderInternal(d, img);
        }

        /// <summary>
        /// Set by OnUpdateSourceImpl, never by callers; a change toggles the PlaceholderPadding
        /// margin.
        /// </summary>
        public static readonly DependencyProperty IsPlaceholderUsedProperty =
            DependencyProperty.RegisterAttached(
                "IsPlaceholderUsed",
                typeof(bool),
                typeof(MoImageHelper),
                new PropertyMetadata(false, (d, e) => OnPlaceholdPaddingChanged(d)));

        internal static bool GetIsPlaceholderUsed(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPlaceholderUsedProperty);
        }

        private static void SetIsPlaceholderUsed(DependencyObject obj, bool value)
        {
            obj.SetValue(IsPlaceholderUsedProperty, value);
        }

        public static readonly DependencyProperty PlaceholderPaddingProperty =
            DependencyProperty.RegisterAttached(
                "PlaceholderPadding",
                typeof(Thickness),
                typeof(MoImageHelper),
                new PropertyMetadata(default(Thickness), (d, e) => OnPlaceholdPaddingChanged(d)));

        public static Thickness GetPlaceholderPadding(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(PlaceholderPaddingProperty);
        }

        public static void SetPlaceholderPadding(DependencyObject obj, Thickness value)
        {
            obj.SetValue(PlaceholderPaddingProperty, value);
        }

        private static void OnPlaceholdPaddingChanged(DependencyObject d)
        {
            // ClearValue drops the local Margin entirely, so the element falls back to its style
            // or default margin, not to a margin it had before.
            if (!GetIsPlaceholderUsed(d))
            {
                d.ClearValue(FrameworkElement.MarginProperty);
            }
            else
            {
                // SetCurrentValue keeps any binding on Margin intact while the placeholder padding
                // is shown.
                d.SetCurrentValue(FrameworkElement.MarginProperty, GetPlaceholderPadding(d));
            }
        }

        #endregion Placeholder

        #region CornerRadius

        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.RegisterAttached(
                "CornerRadius",
                typeof(double),
                typeof(MoImageHelper),
                new PropertyMetadata(0.0, OnCornerRadiusChanged));

        public static double GetCornerRadius(DependencyObject obj)
        {
            return (double)obj.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(DependencyObject obj, double value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        public static readonly DependencyProperty IsCircleProperty =
            DependencyProperty.RegisterAttached(
                "IsCircle",
                typeof(bool),
                typeof(MoImageHelper),
                new PropertyMetadata(false, OnCornerRadiusChanged));

        public static bool GetIsCircle(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsCircleProperty);
        }

        public static void SetIsCircle(DependencyObject obj, bool value)
        {
            obj.SetValue(IsCircleProperty, value);
        }

        private static void OnCornerRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FrameworkElement fe)
            {
                return;
            }

            // The behavior needs a live element to attach to, so before Loaded the update is
            // deferred to the OnLoaded handler.
            if (fe.IsLoaded)
            {
                UpdateCornerRadiusBehavior(d);
            }
            else
            {
                fe.Loaded += OnLoaded;
            }
        }

        /// <summary>
        /// Unsubscribes itself first so that later Loaded events, such as after a reparent, do not
        /// re-run it.
        /// </summary>
        private static void OnLoaded(object sender, RoutedEventArgs e)
        {
            (sender as FrameworkElement).Loaded -= OnLoaded;
            UpdateCornerRadiusBehavior(sender as FrameworkElement);
        }

        private static readonly DependencyProperty CornerRadiusBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "CornerRadiusBehavior",
                typeof(CornerRadiusBehavior),
                typeof(MoImageHelper));

        private static CornerRadiusBehavior GetCornerRadiusBehavior(DependencyObject obj)
        {
            return (CornerRadiusBehavior)obj.GetValue(CornerRadiusBehaviorProperty);
        }

        private static void SetCornerRadiusBehavior(DependencyObject obj, CornerRadiusBehavior value)
        {
            obj.SetValue(CornerRadiusBehaviorProperty, value);
        }

        /// <summary>
        /// Keeps the element's Clip in step with its size: it reapplies on each SizeChanged and
        /// removes the clip when detached.
        /// </summary>
        private class CornerRadiusBehavior : Behavior<FrameworkElement>
        {
            protected override void OnAttached()
            {
                base.OnAttached();
                AssociatedObject.SizeChanged += AssociatedObject_SizeChanged;
                Update();
            }

            protected override void OnDetaching()
            {
                AssociatedObject.SizeChanged -= AssociatedObject_SizeChanged;
                AssociatedObject.Clip = null;
                base.OnDetaching();
            }

            private void AssociatedObject_SizeChanged(object sender, SizeChangedEventArgs e)
            {
                Update();
            }

            public void Update()
            {
                var fe = AssociatedObject;
                // A zero dimension would give an empty clip and hide the element, so the update
                // waits for a real size.
                if (fe.ActualWidth == 0 || fe.ActualHeight == 0)
                {
                    return;
                }
                var isCircle = GetIsCircle(fe);
                var cr = GetCornerRadius(fe);
                // IsCircle takes precedence over CornerRadius; the ellipse fills the full bounds,
                // so a 100x50 element gets a 100x50 oval, not a circle.
                if (isCircle)
                {
                    var geometry = new EllipseGeometry(new RelativeRect(0, 0, fe.ActualWidth, fe.ActualHeight));
                    geometry.Freeze();
                    fe.Clip = geometry;
                }
                else if (cr > 0)
                {
                    // Example: 100x50 with CornerRadius 8 gives a 100x50 rectangle rounded with
                    // radius 8 on both axes.
                    var geometry = new RectangleGeometry(new RelativeRect(0, 0, fe.ActualWidth, fe.ActualHeight), cr, cr);
                    geometry.Freeze();
                    fe.Clip = geometry;
                }
                else
                {
                    fe.Clip = null;
                }
            }
        }

        /// <summary>
        /// Creates and attaches the behavior on first need and reuses it afterwards; when both
        /// IsCircle and CornerRadius are off it detaches the behavior, which clears Clip, and
        /// forgets it.
        /// </summary>
        private static void UpdateCornerRadiusBehavior(DependencyObject d)
        {
            var isCircle = GetIsCircle(d);
            var cr = GetCornerRadius(d);
            var behavior = GetCornerRadiusBehavior(d);
            if (isCircle || cr > 0)
            {
                if (behavior != null)
                {
                    behavior.Update();
                }
                else
                {
                    behavior = new CornerRadiusBehavior();
                    SetCornerRadiusBehavior(d, behavior);
                    behavior.Attach(d);
                }
            }
            else
            {
                behavior?.Detach();
                SetCornerRadiusBehavior(d, null);
            }
        }

        #endregion CornerRadius

        private static void OnUpdateSource(DependencyObject d)
        {
            // A non-FrameworkElement becomes null here and is ignored by OnUpdateSourceImpl.
            UIDispatcher.BeginInvokeIfNecessary_NoLog(() => OnUpdateSourceImpl(d as FrameworkElement));
        }

        private static void OnUpdateSourceImpl(DependencyObject d)
        {
            if (d == null)
            {
                return;
            }

            var left = GetImageSource(d);
            // A real image hides the placeholder; otherwise the placeholder, which may itself be
            // null, is used.
            if (left != nullImage && left != null)
            {
                SetIsPlaceholderUsed(d, false);
            }
            else
            {
                left = GetPlaceholderInternal(d);
                SetIsPlaceholderUsed(d, true);
            }

            // Only Image and ImageRounded receive the source; other elements still get
            // IsPlaceholderUsed and its margin.
            switch (d)
            {
                case Image image:
                    image.Source = left;
                    break;
                case BelsaTra.RSControls.ImageRounded imageRounded:
                    imageRounded.Source = left;
                    break;
            }
        }

        private static Task<ImageSource> GetImage(string path)
        {
            return ImageCache.Instance.GetLocalOrServerImageAsync(path);
        }

        internal static async Task<Dictionary<ImageSource, string>> GetImages(IEnumerable<MediaFileVm> mediaFiles, int limit)
        {
            if (mediaFiles == null)
            {
                return new Dictionary<ImageSource, string>();
            }

            var paths = new List<string>();
            var unpairedImages = new List<string>();
            // Paths from files with a non-null Album come first, in group order, and paths from
            // files without an album are appended after them, so album images are preferred when
            // limit cuts the list.
            foreach (var grp in mediaFiles.GroupBy(f => f.Album))
            {
                if (grp.Key == null)
                {
                    unpairedImages.AddRange(grp.SelectMany(g => g.ImagePaths));
                }
                else
                {
                    paths.AddRange(grp.SelectMany(g => g.ImagePaths));
                }
            }

            paths.AddRange(unpairedImages);
            // Distinct keeps the first occurrence, so a path shared by both lists keeps its album
            // position.
            paths = paths.NotNull().Distinct().ToList();

            var images = new Dictionary<ImageSource, string>();
            foreach (var path in paths)
            {
                var img = await GetImage(path);
                if (img != null)
                {
                    // Keyed by image: if two paths return the same ImageSource object, the later
                    // path replaces the earlier one and the count does not grow.
                    images[img] = path;
                    if (images.Count >= limit)
                    {
                        break;
                    }
                }
            }

            return images;
        }
    }
}
