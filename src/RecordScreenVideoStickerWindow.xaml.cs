/*
 * Code-behind for a small window that mirrors a screen-recording sticker header. The window's
 * position and size are pushed into the header, and header moves and sticker visibility changes
 * are applied back to the window through the dispatcher. SetDataModel must run before the window
 * loads, because Loaded and the other handlers use the session, sticker and frame it stores.
 * Button handlers move the session between recording states through the state changer, and video
 * detection hides the sticker for its duration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Interop;

using BelsaTra.RSControls;
using BelsaTra.Utils;

using Capture;

namespace CytaRo
{
    public partial class RecordScreenVideoStickerWindow : TormeraIconWindow
    {
        /// <summary>
        /// Set while the window is being moved to the header's position, so that
        /// Window_LocationChanged does not copy the same values back.
        /// </summary>
        private bool hasStickerLocationChanged;
        /// <summary>
        /// Holds the sticker's visibility from when video detection starts, and it is restored when
        /// detection ends.
        /// </summary>
        private bool _visibleOnVideoDetectionStart;
        private IRecordScreenVideoSession _recordScreenVideoSession;
        private IRecordScreenVideoSticker _sticker;
        private IVideoStickerHeader _header;
        private IVideoStickerFrame _frame;
        private IRecordScreenVideoSessionStateChanger _stateChanger;

        public RecordScreenVideoStickerWindow(IRecordScreenVideoSessionStateChanger stateChanger)
        {
            _stateChanger = stateChanger;
            _frame = null;
            InitializeComponent();
        }

        public RecordScreenVideoStickerWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Caches the sticker, header and frame from the session, binds the window to it and
        /// subscribes to four events that Window_Unloaded later removes.
        /// </summary>
        public void SetDataModel(IRecordScreenVideoSession recordScreenVideoSession)
        {
            _recordScreenVideoSession = recordScreenVideoSession;
            _sticker = _recordScreenVideoSession.Sticker;
            _header = _recordScreenVideoSession.Sticker.Header;
            _frame = _recordScreenVideoSession.Sticker.Frame;
            DataContext = recordScreenVideoSession;

            _recordScreenVideoSession.VideoDetectionStarted += _recordScreenVideoSession_VideoDetectionStarted;
            _recordScreenVideoSession.VideoDetectionEnded += _recordScreenVideoSession_VideoDetectionEnded;
            _sticker.IsVisibleChanged += _sticker_IsVisibleChanged;
            _sticker.LocationChanged += _sticker_LocationChanged;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window starts hidden and the sticker is reset; the window becomes visible only
            // through _sticker_IsVisibleChanged.
            Visibility = Visibility.Hidden;
            _frame.Open();

            _sticker.IsVisible = false;
            _sticker.IsLocked = false;
            _sticker.IsAlert = false;

            _sticker.Header.Width = (int)ActualWidth;
            _sticker.Header.Height = (int)ActualHeight;

            // minTop comes from the header's GetScaledBackY applied to the window's MaxHeight, and
            // minLeft from the sticker's border thickness.
            int minTop = _sticker.Header.GetScaledBackY((int)MaxHeight);
            int minLeft = _sticker.BorderThickness;

            _recordScreenVideoSession.SetVideoDetectionMinTop(minTop);
            _recordScreenVideoSession.SetVideoDetectionMinLeft(minLeft);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            _recordScreenVideoSession.VideoDetectionStarted -= _recordScreenVideoSession_VideoDetectionStarted;
            _recordScreenVideoSession.VideoDetectionEnded -= _recordScreenVideoSession_VideoDetectionEnded;
            _sticker.IsVisibleChanged -= _sticker_IsVisibleChanged;
            _sticker.LocationChanged -= _sticker_LocationChanged;

            // After unsubscribing, the sticker is hidden and the frame is closed, undoing the Open
            // in Window_Loaded.
            _sticker.IsVisible = false;
            _frame.Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _sticker.Header.Width = (int)ActualWidth;
            _sticker.Header.Height = (int)ActualHeight;
            // Re-applies the header position after the size is updated.
            _sticker_LocationChanged();
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            if (hasStickerLocationChanged)
                return;

            _sticker.Header.Left = (int)Left;
            _sticker.Header.Top = (int)Top;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_sticker.IsLocked)
                return;

            DragMove();
        }

        private void _sticker_IsVisibleChanged(bool isVisible)
        {
            // The visibility change is queued to the window's dispatcher rather than applied
            // inside the handler, and an InvalidOperationException from setting Visibility is
            // ignored.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    Visibility = isVisible ? Visibility.Visible : Visibility.Hidden;
                }
                catch (InvalidOperationException)
                {
                }
            }));
        }

        private void _sticker_LocationChanged()
        {
            if (_sticker == null)
                return;

            // Queued on the dispatcher. The flag around setting Left and Top stops
            // Window_LocationChanged from writing the same position back into the header.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                hasStickerLocationChanged = true;
                Left = _sticker.Header.Left;
                Top = _sticker.Header.Top;
                hasStickerLocationChanged = false;
            }));
        }

        public void HideFrame()
        {
            _frame.IsVisible = false;
        }

        public void SetTopmost()
        {
            // SWP_NOSIZE, SWP_NOMOVE and SWP_NOACTIVATE make this call change only the Z-order,
            // which puts the window in the topmost band without activating it; the frame's own
            // SetTopmost runs after it.
            User32.SetWindowPos(new WindowInteropHelper(this).Handle, Win32Enums.HWND.HWND_TOPMOST, 0, 0, 0, 0,
                Win32Enums.SetWindowPosFlags.SWP_NOSIZE | Win32Enums.SetWindowPosFlags.SWP_NOMOVE | Win32Enums.SetWindowPosFlags.SWP_NOACTIVATE);
            _frame.SetTopmost();
        }

        private void _recordScreenVideoSession_VideoDetectionStarted()
        {
            // Detection hides the sticker and remembers its prior visibility, so that
            // VideoDetectionEnded can restore it.
            _visibleOnVideoDetectionStart = _sticker.IsVisible;
            _sticker.IsVisible = false;
        }

        private void _recordScreenVideoSession_VideoDetectionEnded()
        {
            _sticker.IsVisible = _visibleOnVideoDetectionStart;
        }

        private void CaptureSessionHeaderControl_SessionClosed(object sender, RoutedEventArgs e)
        {
            _stateChanger.ChangeState(RecordScreenVideoSessionState.Finished);
            _recordScreenVideoSession.Finish();
        }

        private void CaptureSessionSaveButton_CapturedItemSaved(object sender, RoutedEventArgs e)
        {
        }

        private void CaptureSessionSaveButton_CapturedItemStopped(object sender, RoutedEventArgs e)
        {
            // Stopping clears loop recording before returning to manual setup, while
            // AdjustFrame_Click sets it; both set the flag before ChangeState.
            _stateChanger.IsLoopRecording = false;
            _stateChanger.ChangeState(RecordScreenVideoSessionState.ManualSetup);
        }

        private void AdjustFrame_Click(object sender, RoutedEventArgs e)
        {
            _stateChanger.IsLoopRecording = true;
            _stateChanger.ChangeState(RecordScreenVideoSessionState.ManualSetup);
        }

        private void ManualSetup_Record_Click(object sender, RoutedEventArgs e)
        {
            _stateChanger.ChangeState(RecordScreenVideoSessionState.Recording);
        }

        private void ManualSetup_Detect_Click(object sender, RoutedEventArgs e)
        {
            // The sticker is hidden during DetectVideo and shown afterwards, whatever its
            // visibility was before.
            _sticker.IsVisible = false;
            _recordScreenVideoSession.DetectVideo();
            _sticker.IsVisible = true;
        }
    }
}
