/*
 * Hosts a browser control that plays TV streams and implements ITVBrowserPlayer, forwarding
 * playback commands to it and copying its playing state into the player data model. Its main work
 * is zooming: from the parent's size and a TVProgramsZoomInfo describing where the video sits in
 * the page, ZoomMaskInfo.compute scales the browser and shifts it with a negative margin so the
 * video rectangle fills the parent. Zoom is recomputed when the zoom state or info changes, 500 ms
 * after resizing stops, and on every tick of a timer that runs while full screen is requested.
 * Each recompute publishes the zoom, window size and debug text to TVPlayConfigModel.
 */
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for TVPlayWindow.xaml
    /// </summary>
    public partial class TVPlayWindow : UserControl, ITVBrowserPlayer
    {
        /// <summary>
        /// Captured on Loaded. Until then updateZoom has no size to work with and sends a 0x0 mask.
        /// </summary>
        private FrameworkElement parent = null;
        private TVProgramsZoomInfo zoomInfo = null;
        /// <summary>
        /// Starts true, so zooming applies and double clicks are swallowed until setZoomInState
        /// turns it off.
        /// </summary>
        private bool zoomIn = true;
        /// <summary>
        /// The last full-screen flag sent to the browser, which applyZoom compares against when it
        /// is not forced.
        /// </summary>
        private bool isFullScreen = false;
        private DispatcherTimer resizeTimer = new DispatcherTimer();
        private DispatcherTimer fullScreenTimer = new DispatcherTimer();
        /// <summary>
        /// Reused buffer passed to browser.getPlayingInfo on each poll instead of allocating a new
        /// one per call.
        /// </summary>
        private PlayingInfo playingInfo = new PlayingInfo();

        public TVPlayWindow()
        {
            InitializeComponent();
            this.Loaded += TVPlayWindow_Loaded;
            SizeChanged += OnSizeChanged;

            // Debounce delay: each SizeChanged restarts this timer, so zoom is recomputed once,
            // 500 ms after resizing stops.
            resizeTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 500);
            resizeTimer.Tick += ResizeTimer_Tick;

            // Its interval is set in updateFullScreenTimerState just before the timer starts.
            fullScreenTimer.Tick += FullScreenTimer_Tick;
        }

        void TVPlayWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Read once here, and all zoom math sizes the browser to this element's ActualWidth
            // and ActualHeight.
            parent = this.Parent as FrameworkElement;
        }

        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            // when zoom is enabled double click should be ignored because
            // its hard to find a position to click outside the video area on youtube webpage
            if (zoomIn)
            {
                Logger.Instance().WriteLog(LogLevels.LogDebug, "TVPlayWindow.OnPreviewMouseDoubleClick: skipped event cause zoom is enabled");
                e.Handled = true;
            }
            else
            {
                Logger.Instance().WriteLog(LogLevels.LogDebug, "TVPlayWindow.OnPreviewMouseDoubleClick: allowed event cause zoom is disabled");
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Stop followed by Start resets the countdown, so a burst of resize events produces
            // only one tick.
            resizeTimer.Stop();
            resizeTimer.Start();
        }

        private void ResizeTimer_Tick(object sender, EventArgs e)
        {
            resizeTimer.Stop();
            // Forced, so the browser gets the zoom recomputed for the new size; the config model
            // texts are refreshed too.
            updateZoom(true);
        }

        private void FullScreenTimer_Tick(object sender, EventArgs e)
        {
            // The timer is not stopped here, so full-screen zoom is re-sent on every interval
            // until updateFullScreenTimerState stops it.
            Logger.Instance().WriteLog(LogLevels.LogDebug, "TVPlayWindow.FullScreenTimer_Tick");
            updateZoom(true);
        }

        private void updateFullScreenTimerState()
        {
            // The timer runs only while zoom is on and the zoom info asks for full screen and
            // gives a retry interval. Every other case stops it.
            if (zoomIn && zoomInfo != null &&
                zoomInfo.fullScreen && zoomInfo.retryFullScreenIntervalMilliSecs != null)
            {
                // Caps the interval at 500 ms: a configured 2000 becomes 500, while 200 stays 200.
                var milliSecs = Math.Min(500, zoomInfo.retryFullScreenIntervalMilliSecs.GetValueOrDefault());
                fullScreenTimer.Interval = new TimeSpan(0, 0, 0, 0, milliSecs);
                fullScreenTimer.Start();
            }
            else
            {
                fullScreenTimer.Stop();
            }
        }

        bool ITVBrowserPlayer.play(string url)
        {
            browser.play(url);
            TVPlayConfigModel.Instance.URL = url;

            // With AutoApplyConfig on, the model's stored zoom info is applied. Otherwise any
            // earlier zoom info is cleared, and nothing is recomputed when none was set.
            if (TVPlayConfigModel.Instance.AutoApplyConfig)
            {
                ((ITVBrowserPlayer)this).setZoomInfo(TVPlayConfigModel.Instance.ZoomInfo);
            }
            else if (this.zoomInfo != null)
            {
                ((ITVBrowserPlayer)this).setZoomInfo(null);
            }

            return true;
        }

        void ITVBrowserPlayer.stop()
        {
            browser.stop();

            ((ITVBrowserPlayer)this).setZoomInfo(null);
        }

        void ITVBrowserPlayer.setZoomInState(bool zoomIn)
        {
            this.zoomIn = zoomIn;
            onZoomChanged();
        }

        void ITVBrowserPlayer.setZoomInfo(TVProgramsZoomInfo zoomInfo)
        {
            this.zoomInfo = zoomInfo;
            onZoomChanged();
        }

        void ITVBrowserPlayer.updateTimeAndPosition(GlobalPlayer.PlayerDataModel playerDataModel, out bool playEnded)
        {
            playEnded = false;

            // If the browser reports no info, the data model is left untouched and playEnded stays
            // false.
            if (browser.getPlayingInfo(playingInfo))
            {
                // The int casts truncate the times, so 12.9 becomes 12.
                playerDataModel.setCurrentTime((int)playingInfo.currentTime);
                playerDataModel.setTotalTime((int)playingInfo.duration);
                playerDataModel.SeekPosition = playingInfo.positionPercent;
                playerDataModel.BufferedPosition = (int)playingInfo.bufferedPercent;

                var newPlayingState = playingInfo.isPlaying ? GlobalPlayer.PlayingStateType.Playing : GlobalPlayer.PlayingStateType.Paused;
                // The playing state is set only when it differs from the model's current one.
                if (newPlayingState != playerDataModel.PlayingState)
                    playerDataModel.setPlayingState(newPlayingState);

                playEnded = playingInfo.playEnded;

                // Volume and mute are copied into the global controls only when the model is not
                // recording.
                if (!playerDataModel.IsRecording)
                {
                    GlobalPlayer.GlobalPlayerControlsDataModel.Instance.Volume = playingInfo.volumePercent;
                    GlobalPlayer.GlobalPlayerControlsDataModel.Instance.IsMuted = playingInfo.muted;
                }
            }
        }

        void ITVBrowserPlayer.pauseOrResumePlaying()
        {
            browser.pauseOrResumePlaying();
        }

        bool ITVBrowserPlayer.seekTo(double percent)
        {
            return browser.seekTo(percent);
        }

        void ITVBrowserPlayer.setMuted(bool muted)
        {
            browser.setMuted(muted);
        }

        void ITVBrowserPlayer.setVolume(int volumePercent)
        {
            browser.setVolume(volumePercent);
        }

        private void onZoomChanged()
        {
            // The timer state is updated first so full-screen retries follow the new settings.
            // Zoom is then forced so the browser receives it even if the full-screen flag did not
            // change.
            updateFullScreenTimerState();
            updateZoom(true);
        }

        private void updateZoom(bool force)
        {
            ZoomMaskInfo zoomMaskInfo;
            string debugInfo;

            // compute and apply zoom to browser
            if (parent == null)
            {
                zoomMaskInfo = new ZoomMaskInfo(0, 0);
                debugInfo = "zoom not active, parent null\n\n";
            }
            else if (zoomIn && zoomInfo != null)
            {
                zoomMaskInfo = ZoomMaskInfo.compute(parent.ActualWidth, parent.ActualHeight, zoomInfo,
                    out debugInfo);
                // compute returns null when the parent size, browser size or video rectangle is
                // empty. In that case only the reason is published, and the browser keeps its
                // previous zoom.
                if (zoomMaskInfo == null)
                {
                    TVPlayConfigModel.Instance.DebugInfo = debugInfo;
                    return;
                }
            }
            else
            {
                zoomMaskInfo = new ZoomMaskInfo(parent.ActualWidth, parent.ActualHeight);
                debugInfo = "zoom not active\n\n";
            }

            applyZoom(zoomMaskInfo, force);

            // The zoom is shown as a percentage: a zoom of 1.5 gives "150.00 %".
            TVPlayConfigModel.Instance.Zoom = StringNoLocale.format("{0:0.00} %", zoomMaskInfo.zoom * 100);
            TVPlayConfigModel.Instance.VideoWindowSize = StringNoLocale.format("{0:0.00} x {1:0.00}", zoomMaskInfo.parentWidth, zoomMaskInfo.parentHeight);
            debugInfo += StringNoLocale.format("browser size = {0:0.00} x {1:0.00}\n", zoomMaskInfo.newBrowserWidth, zoomMaskInfo.newBrowserHeight);
            debugInfo += StringNoLocale.format("browser margin = {0:0.00} x {1:0.00}\n", zoomMaskInfo.newBrowserMargin.Left, zoomMaskInfo.newBrowserMargin.Top);
            if (zoomMaskInfo.fullScreen)
            {
                debugInfo += "full screen\n";
            }
            
            TVPlayConfigModel.Instance.DebugInfo = debugInfo;
        }

        private void applyZoom(ZoomMaskInfo zoomMaskInfo, bool force)
        {
            // Unforced calls would send a new mask only when the full-screen flag flips. Every
            // current caller of updateZoom passes true, so the mask is always sent.
            if (force || isFullScreen != zoomMaskInfo.fullScreen)
            {
                isFullScreen = zoomMaskInfo.fullScreen;
                this.browser.setZoom(zoomMaskInfo);
            }
        }
    }

    /// <summary>
    /// Result of the zoom calculation: the scale factor, the scaled video and browser sizes, and
    /// the negative margin that moves the video rectangle to the parent's top-left corner.
    /// </summary>
    public class ZoomMaskInfo
    {
        /// <summary>
        /// Overwritten by compute with the zoom info's value and kept at true for masks built
        /// directly.
        /// </summary>
        public bool hideVideoControls = true;
        public double parentWidth;
        public double parentHeight;
        public bool fullScreen = false;
        public double newVideoWindowWidth;
        public double newVideoWindowHeight;
        public double zoom = 1;
        public double newBrowserWidth;
        public double newBrowserHeight;
        public Thickness newBrowserMargin = new Thickness(0, 0, 0, 0);

        /// <summary>
        /// Gives the same result as the constructor: a 1:1 mask the size of the parent.
        /// </summary>
        public static ZoomMaskInfo computeDefault(double parentWidth, double parentHeight)
        {
            ZoomMaskInfo zoomMaskInfo = new ZoomMaskInfo(parentWidth, parentHeight);

            return zoomMaskInfo;
        }

        public static ZoomMaskInfo compute(double parentWidth, double parentHeight, TVProgramsZoomInfo zoomInfo,
            out string debugInfo)
        {
            ZoomMaskInfo zoomMaskInfo = new ZoomMaskInfo(parentWidth, parentHeight);

            debugInfo = "";

            zoomMaskInfo.hideVideoControls = zoomInfo.hideVideoControls;
            zoomMaskInfo.fullScreen = zoomInfo.fullScreen;

            // In full screen, no scaling or size checks happen. The mask stays 1:1 with the
            // parent, the zoom stays 1 and the margin stays zero.
            if (!zoomMaskInfo.fullScreen)
            {
                // ignore empty mask
                if (parentWidth <= 0 || parentHeight <= 0)
                {
                    debugInfo = "parent rect empty, is a tv playing?";
                    return null;
                }
                else if (zoomInfo.browserSize.Width <= 0 || zoomInfo.browserSize.Height <= 0)
                {
                    debugInfo = "browser size empty";
                    return null;
                }
                else if (zoomInfo.videoRect.Width <= 0 || zoomInfo.videoRect.Height <= 0)
                {
                    debugInfo = "video rect empty";
                    return null;
                }

                // Uses a uniform scale so the whole video rectangle fits. A 1280x720 parent and a
                // 640x480 video rectangle give zoom1 = 2 and zoom2 = 1.5, so the zoom is 1.5.
                var zoom1 = parentWidth / (double)zoomInfo.videoRect.Width;
                var zoom2 = parentHeight / (double)zoomInfo.videoRect.Height;

                zoomMaskInfo.zoom = Math.Min(zoom1, zoom2);

                // The video origin in scaled browser coordinates: a rectangle at (100,50) with
                // zoom 1.5 lands at (150,75).
                double scaledVideoRect_L = (double)zoomInfo.videoRect.X * zoomMaskInfo.zoom;
                double scaledVideoRect_T = (double)zoomInfo.videoRect.Y * zoomMaskInfo.zoom;
                double scaledVideoRect_W = (double)zoomInfo.videoRect.Width * zoomMaskInfo.zoom;
                double scaledVideoRect_H = (double)zoomInfo.videoRect.Height * zoomMaskInfo.zoom;

                zoomMaskInfo.newVideoWindowWidth = scaledVideoRect_W;
                zoomMaskInfo.newVideoWindowHeight = scaledVideoRect_H;

                // The whole page is scaled by the same factor, so a 1920x1080 browser size becomes
                // 2880x1620 at zoom 1.5.
                zoomMaskInfo.newBrowserWidth = (double)zoomInfo.browserSize.Width * zoomMaskInfo.zoom;
                zoomMaskInfo.newBrowserHeight = (double)zoomInfo.browserSize.Height * zoomMaskInfo.zoom;

                // A margin of (-150,-75) shifts the scaled browser up and left so the video's
                // top-left corner sits at the parent's origin.
                zoomMaskInfo.newBrowserMargin = new Thickness(-scaledVideoRect_L, -scaledVideoRect_T, 0, 0);

                debugInfo += StringNoLocale.format("video top-left = {0:0.00} x {1:0.00}\n", scaledVideoRect_L, scaledVideoRect_T);
                debugInfo += StringNoLocale.format("video bottom-right = {0:0.00} x {1:0.00}\n", scaledVideoRect_L + scaledVideoRect_W, scaledVideoRect_T + scaledVideoRect_H);
                debugInfo += StringNoLocale.format("video size = {0:0.00} x {1:0.00}\n", scaledVideoRect_W, scaledVideoRect_H);
            }
            
            return zoomMaskInfo;
        }

        /// <summary>
        /// Starts as an identity mask: zoom 1, zero margin, and video and browser both the size of
        /// the parent.
        /// </summary>
        public ZoomMaskInfo(double parentWidth, double parentHeight)
        {
            this.parentWidth = parentWidth;
            this.parentHeight = parentHeight;
            this.newVideoWindowWidth = parentWidth;
            this.newVideoWindowHeight = parentHeight;
            this.newBrowserWidth = parentWidth;
            this.newBrowserHeight = parentHeight;
        }
    }

    // data needed to update gui from youtube playing state
    public class PlayingInfo
    {
        public bool isPlaying = false;
        public bool playEnded = false;
        public double currentTime = 0;
        public double duration = 0;
        public double bufferedPercent = 0;
        public double positionPercent = 0;
        public int volumePercent = 0;
        public bool muted = false;
    }
}
