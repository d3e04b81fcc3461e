/*
 * Hosts a VlcPlayerCore that renders into VideoImage, and binds the subtitle viewer and
 * skip-interval control to the core's subtitle, skip list and position. It sizes itself to the
 * media's aspect ratio: measure and arrange both derive the ratio and shrink the given box to it,
 * and arrange also hands the ratio to ZoomViewer. A change in control size, scroll-bar width or
 * either image's source triggers a fresh measure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CytaRo.VideoEditor;
using VlcRunner;

namespace CytaRo.Vlc;

public partial class VlcPlayer
{
    public VlcPlayerCore Player { get; }

    public VlcPlayer()
    {
        InitializeComponent();

        var player = Player = new VlcPlayerCore(this.VideoImage);
        // The default scaling mode never fires the property callback, so it is applied to both
        // images here by hand.
        OnBitmapScalingModeChanged();

        SubtitleViewer.SetBinding(CytaRo.SubtitleViewer.SubtitleProperty, new Binding("CurrentSubtitle"){ Source = player });
        SubtitleViewer.SetBinding(CytaRo.SubtitleViewer.TimeProperty, new Binding("CurrentPosition"){ Source = player });

        SkipIntervalControl.SetBinding(CytaRo.SkipIntervalControl.FragmentsToSkipProperty, new Binding("FragmentsToSkip"){ Source = player });
        SkipIntervalControl.SetBinding(CytaRo.SkipIntervalControl.TimeProperty, new Binding("CurrentPosition"){ Source = player });

        var dpdVideoImage = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(Image.SourceProperty, typeof(Image));
        // Watches Source on both the video image and the thumbnail image, so a new frame or
        // thumbnail re-measures the control to the new ratio.
        dpdVideoImage.AddValueChanged(VideoImage, VideoImage_SourceUpdated);
        dpdVideoImage.AddValueChanged(ThumbnailControl.Image, VideoImage_SourceUpdated);
    }

    /// <summary>
    /// Prefers the live video frame and falls back to the thumbnail when VideoImage has no source.
    /// </summary>
    private ImageSource? ImageSource => this.VideoImage.Source ?? this.ThumbnailControl.Image.Source;

    public static readonly DependencyProperty BitmapScalingModeProperty = DependencyProperty.Register(
        nameof(BitmapScalingMode),
        typeof(BitmapScalingMode),
        typeof(VlcPlayer),
        new PropertyMetadata(BitmapScalingMode.NearestNeighbor, (d, e) => (d as VlcPlayer)?.OnBitmapScalingModeChanged()));

    public BitmapScalingMode BitmapScalingMode
    {
        get => (BitmapScalingMode)GetValue(BitmapScalingModeProperty);
        set => SetValue(BitmapScalingModeProperty, value);
    }

    private void OnBitmapScalingModeChanged()
    {
        RenderOptions.SetBitmapScalingMode(this.VideoImage, BitmapScalingMode);
        RenderOptions.SetBitmapScalingMode(this.ThumbnailControl.Image, BitmapScalingMode);
    }

    private void SkipIntervalControl_Skip(object sender, double t)
    {
        Player.CurrentPosition = t;
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        InvalidateMeasure();
    }

    private void ZoomViewer_ScrollBarWidthChanged(object sender, EventArgs e)
    {
        InvalidateMeasure();
    }

    private void VideoImage_SourceUpdated(object sender, EventArgs e)
    {
        InvalidateMeasure();
    }

    protected override Size MeasureOverride(Size available)
    {
        var ar = GetAspectRatio(available);
        var size = Fit(available, ar);
        base.MeasureOverride(size);
        return size;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        var ar = GetAspectRatio(finalSize);
        ZoomViewer.AspectRatio = ar;

        var actualSize = Fit(finalSize, ar);
        return base.ArrangeOverride(actualSize);
    }

    /// <summary>
    /// Tries, in order, a bitmap's pixel size, the source's own Width and Height, a finite
    /// available size, and finally 16:9. For example, a 1920x1080 frame gives 1.778.
    /// </summary>
    private double GetAspectRatio(Size availableSize)
    {
        var imageSource = ImageSource;

        var size =
            imageSource is BitmapSource { PixelWidth: > 0, PixelHeight: > 0 } bitmap ? new Size(bitmap.PixelWidth, bitmap.PixelHeight) :
            imageSource is { Width: > 0, Height: > 0 } s ? new Size(s.Width, s.Height) :
            availableSize is { Width: > 0 and not double.PositiveInfinity, Height: > 0 and not double.PositiveInfinity } ? availableSize :
            new Size(16, 9);

        return size.Width / size.Height;
    }

    private Size Fit(Size box, double ar)
    {
        // Leaves room for ZoomViewer's scroll bars. The margin is removed before fitting and added
        // back to the result.
        var margin = 2 * ZoomViewer.ScrollBarWidth;
        var (w, h) = (Math.Max(0, box.Width - margin), Math.Max(0, box.Height - margin));

        // Infinity minus the margin stays infinite. When only one side is unbounded, the ratio
        // test below still works, because w/h is then infinite or zero and the finite side sets
        // the other.
        if(double.IsInfinity(w) && double.IsInfinity(h))
        {
            // Use native resolution when in unbound size to avoid pixelation when zooming
            if(ImageSource is { Width: > 0, Height: > 0 } si)
            {
                (w, h) = (si.Width, si.Height);
            }
            else
            {
                // In unbound size, but no media has been loaded yet.
                // Initialize to arbitrary size to avoid overflow and NaN
                (w, h) = (ar * 320, 320);
            }
        }

        // Shrinks whichever side is too long for the ratio. For example, a 500x300 box with
        // scroll-bar width 10 gives margin 20 and 480x280. That is narrower than 16:9, so h
        // becomes 270 and the result is 500x290.
        if(w / h > ar)
            w = h * ar;
        else
            h = w / ar;

        return new(w + margin, h + margin);
    }
}
