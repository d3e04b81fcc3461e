/*
 * Shows the image of a video frame for a time value, fetched through a FramesManager, and can crop
 * it to a visible rectangle by giving the image negative margins. Changes to FramesManager, Time
 * or Tolerance, loading and becoming visible all run Update. Update shows a frame that
 * GetExistingFrame returns at once; otherwise it passes OnUpdate to DelayHelper, and OnUpdate
 * fetches the frame asynchronously. OnUpdate and OnIsVisibleChanged share a revision counter and a
 * cancellation token source, so a stale asynchronous result is dropped and not shown. ImageSize
 * and VisibleRect drive AspectRatio and the image margins.
 */
using TormeraComponents.Utils;
using TormeraCapture;
using TormeraComponents.FileEditor;
using TormeraComponents.FileEditor.Video;
using BelsaTra.Utils;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace CytaRo.VideoEditor
{
    /// <summary>
    /// Interaction logic for ThumbnailControl.xaml
    /// </summary>
    public partial class ThumbnailControl : UserControl
    {
        public static readonly DependencyProperty FramesManagerProperty =
            DependencyProperty.Register("FramesManager", typeof(FramesManager), typeof(ThumbnailControl),
            new PropertyMetadata(null, (d, e) => (d as ThumbnailControl).OnFramesManagerChanged()));

        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(double), typeof(ThumbnailControl),
            new PropertyMetadata(0d, (d, e) => (d as ThumbnailControl).Update()));

        public static readonly DependencyProperty ToleranceProperty =
            DependencyProperty.Register("Tolerance", typeof(double), typeof(ThumbnailControl),
            new PropertyMetadata(0d, (d, e) => (d as ThumbnailControl).Update()));

        /// <summary>
        /// Registered without a callback or default value, so AspectRatio stays 0 until
        /// UpdateAspectRatio sets it.
        /// </summary>
        public static readonly DependencyProperty AspectRatioProperty =
            DependencyProperty.Register("AspectRatio", typeof(double), typeof(ThumbnailControl));

        public static readonly DependencyProperty ImageSizeProperty =
            DependencyProperty.Register("ImageSize", typeof(Size), typeof(ThumbnailControl), 
            new PropertyMetadata(Size.Empty, (d, e) => (d as ThumbnailControl).UpdateAspectRatio()));
        
        public static readonly DependencyProperty VisibleRectProperty =
            DependencyProperty.Register("VisibleRect", typeof(Rect), typeof(ThumbnailControl),
            new PropertyMetadata(Rect.Empty, (d, e) => (d as ThumbnailControl).UpdateAspectRatio()));

        /// <summary>
        /// Rises when a fetch starts and falls when it ends; hiding the control sets it to 0.
        /// </summary>
        public static readonly DependencyProperty LoadingCounterProperty =
            DependencyProperty.Register("LoadingCounter", typeof(int), typeof(ThumbnailControl));

        public static readonly DependencyProperty ImagePathProperty =
            DependencyProperty.Register("ImagePath", typeof(string), typeof(ThumbnailControl));

        /// <summary>
        /// Belongs to the latest fetch; OnUpdate replaces it for each new fetch and hiding the
        /// control cancels it.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Each fetch and each hide increments this; a fetch sets ImagePath only if the value has
        /// not changed since it started.
        /// </summary>
        private int revision;

        public ThumbnailControl()
        {
            InitializeComponent();

            // The margins scale with ActualWidth, so they are recomputed whenever the control is
            // resized.
            SizeChanged += (s, e) => UpdateImageMargins();
            IsVisibleChanged += OnIsVisibleChanged;
            Loaded += (s, e) => Update();
        }

        public FramesManager FramesManager
        {
            get { return (FramesManager)GetValue(FramesManagerProperty); }
            set { SetValue(FramesManagerProperty, value); }
        }

        private void OnFramesManagerChanged() => Update();

        public double Time
        {
            get { return (double)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        public double Tolerance
        {
            get { return (double)GetValue(ToleranceProperty); }
            set { SetValue(ToleranceProperty, value); }
        }

        public double AspectRatio
        {
            get { return (double)GetValue(AspectRatioProperty); }
            private set { SetValue(AspectRatioProperty, value); }
        }

        public Size ImageSize
        {
            get { return (Size)GetValue(ImageSizeProperty); }
            set { SetValue(ImageSizeProperty, value); }
        }

        public Rect VisibleRect
        {
            get { return (Rect)GetValue(VisibleRectProperty); }
            set { SetValue(VisibleRectProperty, value); }
        }

        /// <summary>
        /// Uses the visible rectangle's size and falls back to the full image size; for example, a
        /// 1280x720 VisibleRect gives 1.777…, and if both sizes are empty the result is 0.
        /// </summary>
        private void UpdateAspectRatio()
        {
            var frameSize = VisibleRect.Size;
            if (frameSize.IsEmpty)
                frameSize = ImageSize;

            AspectRatio = frameSize.IsEmpty ? 0 : frameSize.Width / frameSize.Height;
            UpdateImageMargins();
        }

        /// <summary>
        /// Scales the whole image so the visible rectangle fills the control's width. With a
        /// 1920x1080 frame, VisibleRect (480,270,960,540) and ActualWidth 480, the ratio is 0.5 and
        /// the margins are left -240, top -135, right -240, bottom -135.
        /// </summary>
        private void UpdateImageMargins()
        {
            var frameSize = ImageSize;
            var visibleRect = VisibleRect;

            // Nothing can be laid out until the control has a size and the image size is known.
            if (ActualWidth == 0 || ActualHeight == 0 || frameSize.IsEmpty)
                return;

            // With no crop, or a crop that covers the whole frame, the image fills the control
            // without margins.
            if (visibleRect.IsEmpty || visibleRect.Size == frameSize)
            {
                Image.Margin = new Thickness();
                return;
            }

            var ratio = ActualWidth / visibleRect.Width;
            var left = -visibleRect.Left * ratio;
            var right = -(frameSize.Width - visibleRect.Right) * ratio;
            var top = -visibleRect.Top * ratio;
            var bottom = -(frameSize.Height - visibleRect.Bottom) * ratio;

            Image.Margin = new Thickness(left, top, right, bottom);
        }

        public int LoadingCounter
        {
            get { return (int)GetValue(LoadingCounterProperty); }
            private set { SetValue(LoadingCounterProperty, value); }
        }

        public string ImagePath
        {
            get { return (string)GetValue(ImagePathProperty); }
            set { SetValue(ImagePathProperty, value); }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                Update();
            else
            {
                // Cancelling the fetch and bumping revision stop a result that is already in
                // flight from being shown on a hidden control.
                cancellationTokenSource?.Cancel();
                cancellationTokenSource = null;

                revision++;
                LoadingCounter = 0;
            }
        }

        public void Update()
        {
            var framesManager = FramesManager;

            // Does nothing until the control is loaded, visible and has a manager; the Loaded and
            // IsVisibleChanged handlers call Update again once these hold.
            if (!IsLoaded || framesManager == null || !IsVisible)
                return;

            var frame = framesManager.GetExistingFrame(Time, Tolerance);
            if (frame != null)
                ImagePath = frame;
            else
            {
                // Keeps the current image as a placeholder only if its path lies under the session
                // folder; a path outside it is cleared, and a null path stays null.
                if (ImagePath?.StartsWith(framesManager.SessionFolder, StringComparison.InvariantCultureIgnoreCase) == false)
                    ImagePath = null;

                DelayHelper.DelayFirstCall(100, OnUpdate);
            }
        }

        private async void OnUpdate()
        {
            var framesManager = FramesManager;

            if (framesManager == null || !framesManager.IsInitialized || !IsVisible)
                return;

            // A Time of -1 clears the image and starts no fetch.
            if (Time == -1)
            {
                ImagePath = null;
                return;
            }

            LoadingCounter++;

            // Cancels any earlier fetch that is still running, so only the latest one can finish.
            cancellationTokenSource?.Cancel();
            cancellationTokenSource = new CancellationTokenSource();

            revision++;
            var savedRevision = revision;

            try
            {
                var framePath = await framesManager.GetFrameAsync(Time, Tolerance, cancellationTokenSource.Token);
                if (savedRevision == revision)
                    ImagePath = framePath;
            }
            catch (OperationCanceledException)
            {
                // A cancelled fetch leaves ImagePath unchanged; the finally block still runs.
                return;
            }
            catch (Exception e)
            {
                // Any other error is logged, and the image already shown stays in place.
                LogHelper.Error("ThumbnailControl.OnUpdate: error while trying to update the frame", e);
            }
            finally
            {
                LoadingCounter--;
            }
        }
    }
}
