/*
 * Hides a recording mini window while another window plays in full screen and the user is idle,
 * and brings it back when activity resumes or full screen ends. A one-second DispatcherTimer
 * drives the tick handler, which first checks the session kind, then polls a system full-screen
 * detector and user activity and counts down from TIME_TO_HIDE. IsVisible, IsPinned and
 * IsFullScreenPlayback together select Layout, and each setter raises notifications for Layout and
 * its width bounds so bindings recompute them. The window's actual width is saved before hiding
 * and written back on showing.
 */
using CytaRo.TabCapture.Video.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using TormeraCapture.Video.Model.VideoRecording;
using ManagedInterfaces;
using BelsaTra.Utils;
using ICaptureAudioDataModel = Capture.ICaptureAudioDataModel;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
    public class FullScreenPlaybackDetection : BindableObject
    {
        /// <summary>
        /// Number of idle full-screen ticks before hiding; at the one-second interval this is about
        /// 20 seconds.
        /// </summary>
        private const int TIME_TO_HIDE = 20;

        private bool isFullScreenPlayback;
        private bool isVisible = true;
        private bool isPinned;
        private int timeToHide = TIME_TO_HIDE;

        private readonly Capture.VideoSession videoSession;
        private readonly Window linkedMiniWindow;

        private readonly SystemFullscreenWindowDetector fullscreenWindowDetector;
        private readonly DispatcherTimer fullScreenPlaybackDetectorTimer;

        /// <summary>
        /// Actual width recorded just before the window is hidden and assigned to Width when it is
        /// shown again.
        /// </summary>
        private double savedMiniWindowWidth;

        /// <summary>
        /// The width bounds follow Layout: 350 to 450 in Full, 75 to 110 in Mini.
        /// </summary>
        public double Layout_MinWidth
        {
            get
            {
                return Layout == SaveVideoSessionWindowLayout.Full ? 350.0 : 75.0;
            }
        }

        public double Layout_MaxWidth
        {
            get
            {
                return Layout == SaveVideoSessionWindowLayout.Full ? 450.0 : 110.0;
            }
        }

        public SaveVideoSessionWindowLayout Layout
        {
            get
            {
                // Mini is chosen only when full-screen playback is detected, the window is
                // unpinned and it is hidden. For example, full screen with IsVisible false gives
                // Mini, but setting IsPinned alone switches back to Full.
                if (!IsFullScreenPlayback || IsPinned || IsVisible)
                {
                    return SaveVideoSessionWindowLayout.Full;
                }
                return SaveVideoSessionWindowLayout.Mini;
            }
        }

        public bool IsFullScreenPlayback
        {
            get
            {
                return isFullScreenPlayback;
            }
            set
            {
                SetAndNotify(ref isFullScreenPlayback, value, nameof(IsFullScreenPlayback), nameof(Layout), nameof(Layout_MinWidth), nameof(Layout_MaxWidth));
            }
        }

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                SetAndNotify(ref isVisible, value, nameof(IsVisible), nameof(Layout), nameof(Layout_MinWidth), nameof(Layout_MaxWidth));
            }
        }

        public bool IsPinned
        {
            get
            {
                return isPinned;
            }
            set
            {
                SetAndNotify(ref isPinned, value, nameof(IsPinned), nameof(Layout), nameof(Layout_MinWidth), nameof(Layout_MaxWidth));
            }
        }

        public FullScreenPlaybackDetection(Capture.VideoSession videoSession, Window linkedMiniWindow)
        {
            this.videoSession = videoSession;
            this.linkedMiniWindow = linkedMiniWindow;

            fullscreenWindowDetector = new SystemFullscreenWindowDetector();
            // Created disabled, so nothing is polled until
            // FullScreenPlaybackDetectorChangeState(true) is called.
            fullScreenPlaybackDetectorTimer = new DispatcherTimer()
            {
                Interval = TimeSpan.FromSeconds(1.0),
                IsEnabled = false
            };
        }

        /// <summary>
        /// Enabling and disabling calls should alternate, because each enabling call adds another
        /// Tick subscription and each disabling call removes one.
        /// </summary>
        public void FullScreenPlaybackDetectorChangeState(bool isEnabled)
        {
            fullScreenPlaybackDetectorTimer.IsEnabled = isEnabled;
            if (isEnabled)
            {
                fullScreenPlaybackDetectorTimer.Tick += FullScreenPlaybackDetectorTimer_Tick;
                fullScreenPlaybackDetectorTimer.Start();
            }
            else
            {
                fullScreenPlaybackDetectorTimer.Stop();
                fullScreenPlaybackDetectorTimer.Tick -= FullScreenPlaybackDetectorTimer_Tick;
            }
        }

        private void FullScreenPlaybackDetectorTimer_Tick(object sender, EventArgs e)
        {
            // A save-all session ends the tick early unless it has at least one captured item that
            // is not completed, so hiding applies only while a capture is still running.
            var telaSession = videoSession as Capture.ISaveAllVideoSession;
            if (telaSession != null)
            {
                if (!IsSaveAllVideoSessionCanBeMinimized(((Capture.VideoSession)telaSession).HasItems, telaSession.CapturedItems))
                {
                    return;
                }
            }

            // A pick session continues only in live-streaming mode while a live-stream recording
            // is in progress.
            var picVideoSession = videoSession as Capture.IPickVideoSession;
            if (picVideoSession != null)
            {
                if (!IsPicVideoSessionCanBeMinimized(picVideoSession.WorkingInLiveStemingMode, picVideoSession.PickedLiveStreamingItemMonitor.IsLiveStemingRecording))
                {
                    return;
                }
            }
            IsFullScreenPlayback = fullscreenWindowDetector.Detect();

            var isFullScreenPlayback = IsFullScreenPlayback;
            var isUserActionPerformed = SessionWindowUtils.DetectUserActivity();
            
            // User activity or leaving full screen resets the countdown; otherwise it decreases
            // only while the window is visible. For example, starting from 20, twenty idle
            // full-screen ticks bring it to 0, and the window hides on that twentieth tick.
            if (isUserActionPerformed || !isFullScreenPlayback)
            {
                timeToHide = TIME_TO_HIDE;
            }
            else if (IsVisible)
            {
                timeToHide--;
            }

            if (IsVisible)
            {
                // Returning right after hiding keeps the hidden window from being raised topmost
                // in the same tick.
                if (isFullScreenPlayback && !isUserActionPerformed && timeToHide <= 0)
                {
                    SaveMiniWindowWidth();
                    IsVisible = false;
                    return;
                }

                // The window is not re-raised topmost while the mouse is over it.
                if (!linkedMiniWindow.IsMouseOver)
                {
                    SessionWindowUtils.SetTopmostWindow(linkedMiniWindow);
                }
            }
            else if (isUserActionPerformed || !isFullScreenPlayback)
            {
                // A hidden window is shown again on user activity or when full screen ends, and
                // its saved width is restored.
                IsVisible = true;

                if (!linkedMiniWindow.IsMouseOver)
                {
                    SessionWindowUtils.SetTopmostWindow(linkedMiniWindow);
                }

                RestoreMiniWindowWidth();
            }
        }

        /// <summary>
        /// Returns true when HasItems is set and at least one item is not completed; a null or
        /// empty collection gives false.
        /// </summary>
        private bool IsSaveAllVideoSessionCanBeMinimized(bool hasItems, ObservableCollection<Capture.CapturedItem> capturedItems)
        {
            if (hasItems && capturedItems != null && capturedItems.Count > 0)
            {
                return capturedItems.Any(i => !i.IsCompleted);
            }
            return false;
        }

        private bool IsPicVideoSessionCanBeMinimized(bool workingInLiveStreamingMode, bool isLiveSteamingRecording)
        {
            return workingInLiveStreamingMode && isLiveSteamingRecording;
        }

        private void SaveMiniWindowWidth()
        {
            savedMiniWindowWidth = linkedMiniWindow.ActualWidth;
        }

        private void RestoreMiniWindowWidth()
        {
            linkedMiniWindow.Width = savedMiniWindowWidth;
        }
    }
}
