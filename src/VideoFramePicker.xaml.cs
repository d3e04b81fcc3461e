/*
 * A dialog for choosing a time in a video. SetVideo loads the file into the media player, sets the
 * position slider's range to the duration, and loads a shared frames viewer. Hovering over the
 * slider shows a thumbnail of the frame under the cursor in a tooltip that follows the mouse. The
 * play and pause commands drive the player, and a polling loop keeps the slider in step while
 * playing. OK stores the player position in Time, and both OK and Cancel stop the player and
 * release its source.
 */
using TormeraBase.FFMpeg;
using TormeraComponents.FileEditor;
using TormeraComponents.FileEditor.Video;
using CytaRo.VideoEditor;
using ManagedConfig;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace CytaRo;

public partial class VideoFramePicker : WPFDialog
{
    /// <summary>
    /// Defaults to 3, which is one of the AllowedLengths values.
    /// </summary>
    public static readonly DependencyProperty DurationProperty =
        DependencyProperty.Register(nameof(Duration), typeof(double), typeof(VideoFramePicker), new (3d));

    public static readonly DependencyProperty IsPlayingProperty =
        DependencyProperty.Register(nameof(IsPlaying), typeof(bool), typeof(VideoFramePicker));

    public static List<double> AllowedLengths { get; } = [1, 1.5, 2, 3, 5, 8];

    /// <summary>
    /// Runs once per type, so in debug mode 0.5 is inserted a single time, at the front, keeping
    /// the list ascending.
    /// </summary>
    static VideoFramePicker()
    {
        if (DebugConfig.Instance.EnableDebugMode)
            AllowedLengths.Insert(0, .5);
    }

    /// <summary>
    /// Static, so every dialog instance shares one frames viewer, and the most recent SetVideo call
    /// decides which video it holds.
    /// </summary>
    private static readonly TormeraComponents.FileEditor.Video.SimpleFramesViewer simpleFramesViewer = new();

    public VideoFramePicker()
    {
        this.InitializeComponent();
        this.PlayCommand = new RelayCommand(this.OnPlay);
        this.PauseCommand = new RelayCommand(this.OnPause);
        this.InitializeThumbnailControl();
    }

    public double Time { get; private set; }
    public double Duration
    {
        get => (double)this.GetValue(VideoFramePicker.DurationProperty);
        set => this.SetValue(VideoFramePicker.DurationProperty, value);
    }

    public bool IsPlaying
    {
        get => (bool)this.GetValue(VideoFramePicker.IsPlayingProperty);
        set => this.SetValue(VideoFramePicker.IsPlayingProperty, value);
    }

    public ICommand PlayCommand { get; }
    public ICommand PauseCommand { get; }

    private async void OnPlay()
    {
        this.IsPlaying = true;
        this.MediaPlayer.Play();

        // The loop stops once the dialog is paused or hidden. Every 100 ms it forces the slider
        // binding to re-read its source, because the player position raises no change
        // notifications.
        while (this.IsPlaying && this.IsVisible)
        {
            var be = BindingOperations.GetBindingExpression(this.sliderPosition, System.Windows.Controls.Primitives.RangeBase.ValueProperty);
            be?.UpdateTarget();

            await Task.Delay(100);
        }
    }

    private void OnPause()
    {
        this.IsPlaying = false;
        this.MediaPlayer.Pause();
    }

    public Task SetVideo(VideoFileInfo videoInfo)
    {
        this.MediaPlayer.Source = new Uri(videoInfo.Path, UriKind.Absolute);
        // Play followed immediately by Pause leaves the player paused after the new source is
        // assigned.
        this.MediaPlayer.Play(); this.MediaPlayer.Pause();
        this.sliderPosition.Maximum = videoInfo.Duration;

        // The player setup above is synchronous; the returned task tracks only the frames viewer
        // loading the path.
        return simpleFramesViewer.SetVideoPathAsync(videoInfo.Path);
    }

    private void SimplePlayControl_VolumeChanged(object sender, EventArgs e)
    {
        var spc = sender as SimplePlayControl;
        this.MediaPlayer.Volume = spc!.Volume;
    }

    private void InitializeThumbnailControl()
    {
        this.ThumbnailControl.FramesManager = VideoFramePicker.simpleFramesViewer.FramesManager;
        this.FrameToolTip.CustomPopupPlacementCallback = this.FrameToolTip_CustomPopupPlacementCallback;
    }

    private CustomPopupPlacement[]? FrameToolTip_CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
    {
        // Ignores the offset passed in and uses the current mouse position relative to the
        // placement target. The popup goes at the cursor's x, one full popup height above the
        // target's top edge.
        offset = Mouse.GetPosition(this.FrameToolTip.PlacementTarget);

        return new CustomPopupPlacement[]
        {
            // mouse
            new(new(offset.X, -popupSize.Height), PopupPrimaryAxis.Vertical)
        };

    }

    private void sliderPosition_PreviewMouseMove(object sender, MouseEventArgs e)
    {
        var slider = sender as Slider;
        var videoInfo = VideoFramePicker.simpleFramesViewer.FramesManager.VideoInfo;

        if (videoInfo?.IsValid != true)
        {
            this.FrameToolTip.Visibility = Visibility.Collapsed;
            return;
        }

        this.FrameToolTip.Visibility = Visibility.Visible;

        var position = -1d;
        var track = GUIUtils.FindVisualChild<Track>(slider!);

        if (track != null)
        {
            // move popup to mouse position
            this.FrameToolTip.HorizontalOffset++; this.FrameToolTip.HorizontalOffset--;

            // Tolerance equals the time covered by three pixels; for example, a 60-second video on
            // a 600-pixel slider gives 0.3 seconds.
            this.ThumbnailControl.Tolerance = 3 * videoInfo.Duration / slider!.ActualWidth;
            this.ThumbnailControl.ImageSize = new((double)videoInfo.Width, (double)videoInfo.Height);

            var mousePosition = e.GetPosition(track).X;

            // When the mouse is outside the track, position keeps its initial -1, and that is what
            // ThumbnailControl.Time receives.
            if (mousePosition >= 0 && mousePosition <= track.ActualWidth)
            {
                var time = TimeToPixelHelper.PixelToTime(mousePosition, new TimeInterval(0, videoInfo.Duration), track.ActualWidth);
                position = videoInfo.SnapToFrame(time);
            }
        }

        this.ThumbnailControl.Time = position;
    }

    protected override void OnOk()
    {
        // The position is read before Cleanup stops the player and clears its source.
        this.Time = this.MediaPlayer.Position.TotalSeconds;
        this.Cleanup();
        base.OnOk();
    }

    protected override void OnCancel()
    {
        this.Cleanup();
        base.OnCancel();
    }

    private void Cleanup()
    {
        this.IsPlaying = false;
        this.MediaPlayer.Stop();
        this.MediaPlayer.Source = null;
    }
}
