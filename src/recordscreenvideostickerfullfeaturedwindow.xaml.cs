/*
 * Drives the full-featured recording sticker window. SetDataModel binds it to a session and stores
 * that session's sticker, full-featured header and frame. It also subscribes to sticker visibility
 * and location changes and to video detection start and end. The window's size and user moves are
 * copied into the header. Sticker location changes are pushed back onto the window through the UI
 * dispatcher, and a flag stops the window from echoing that move. Buttons become state changes on
 * the state changer or timer calls on the session. SetDataModel must run before the window loads,
 * because the load, size and location handlers use the fields it sets.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Capture;
using BelsaTra.Utils;
using BelsaTra.Utils.Win32Structures;
using BelsaTra.Utils.Win32Defs;
using System.Windows.Threading;
using BelsaTra.RSControls;
using log4net;

namespace CytaRo
{
    public partial class RecordScreenVideoStickerFullFeaturedWindow : WPFWindow
    {
        private IRecordScreenVideoSession _recordScreenVideoSession;
        private IRecordScreenVideoSticker _sticker;
        private IVideoStickerHeader _header;
        private IVideoStickerFrame _frame;
        private IRecordScreenVideoSessionStateChanger _stateChanger;
        /// <summary>
        /// Set true while _sticker_LocationChanged moves the window, so Window_LocationChanged
        /// ignores the move it caused instead of writing it back into the header.
        /// </summary>
        private bool hasStickerLocationChanged = false;
        /// <summary>
        /// Window bounds saved by the header's minimize; Window_StateChanged restores Left and Top
        /// from them when the window returns to Normal.
        /// </summary>
        private Rect _restorePosition;
        /// <summary>
        /// Sticker visibility remembered when video detection starts, so the same value can be put
        /// back when detection ends.
        /// </summary>
        private bool _visibleOnVideoDetectionStart = false;
        /// <summary>
        /// True from the header's minimize until the window is back to Normal; closing while it is
        /// set restores the header position first.
        /// </summary>
        private bool _isMinimized = false;

        /// <summary>
        /// Keeps the state changer that every record, stop and close action goes through; _frame
        /// stays null until SetDataModel supplies it.
        /// </summary>
        public RecordScreenVideoStickerFullFeaturedWindow(IRecordScreenVideoSessionStateChanger stateChanger)
        {
            _stateChanger = stateChanger;
            _frame = null;

            InitializeComponent();
        }

        /// <summary>
        /// Builds only the XAML and sets no state changer, so the handlers that call _stateChanger
        /// need the other constructor.
        /// </summary>
        public RecordScreenVideoStickerFullFeaturedWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The session must expose a sticker with a full-featured header and a frame. Handlers
        /// added here are removed in Window_Unloaded, so this should run once per window. The
        /// fine-tuning controls receive callbacks that nudge the sticker area by one unit per
        /// action.
        /// </summary>
        public void SetDataModel(IRecordScreenVideoSession recordScreenVideoSession)
        {
            _recordScreenVideoSession = recordScreenVideoSession;
            _sticker = _recordScreenVideoSession.Sticker;
            _header = _recordScreenVideoSession.Sticker.FullFeaturedHeader;
            _frame = _recordScreenVideoSession.Sticker.Frame;

            this.DataContext = recordScreenVideoSession;

            _recordScreenVideoSession.addVideoDetectionEvents(
                _recordScreenVideoSession_VideoDetectionStarted, _recordScreenVideoSession_VideoDetectionEnded
                );

            _sticker.IsVisibleChanged += _sticker_IsVisibleChanged;
            _sticker.LocationChanged += _sticker_LocationChanged;

            positionFineTuningControl.fineTuningAction = fineTunePosition;
            sizeFineTuningControl.fineTuningAction = fineTuneSize;
        }

        #region events
        /// <summary>
        /// Opens the frame with the window hidden and the sticker flagged invisible, unlocked and
        /// not alerting, so the window appears only later through _sticker_IsVisibleChanged. The
        /// header takes the window's actual size, truncated to int.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
            _frame.Open();
            _sticker.IsVisible = false;
            _sticker.IsLocked = false;
            _sticker.IsAlert = false;

            _header.Width = (int)ActualWidth;
            _header.Height = (int)ActualHeight;
            int y = _header.GetScaledBackY((int)MaxHeight);
            int d = _sticker.BorderThickness;
        }

        /// <summary>
        /// Undoes SetDataModel's subscriptions before hiding the sticker and closing the frame, so
        /// later sticker events no longer reach this window.
        /// </summary>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            _recordScreenVideoSession.removeVideoDetectionEvents(
                _recordScreenVideoSession_VideoDetectionStarted, _recordScreenVideoSession_VideoDetectionEnded
                );

            _sticker.IsVisibleChanged -= _sticker_IsVisibleChanged;
            _sticker.LocationChanged -= _sticker_LocationChanged;

            _sticker.IsVisible = false;
            _frame.Close();
        }

        /// <summary>
        /// Restores the header position if the window is closed while minimized, then sets the
        /// Finished state and stops the capture. The session must be a CaptureSession, or the cast
        /// throws InvalidCastException.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            if (_isMinimized)
            {
                _header.RestorePosition();
            }
            _stateChanger.ChangeState(RecordScreenVideoSessionState.Finished);
            ((CaptureSession)_recordScreenVideoSession).stopCaptureSession();
        }

        /// <summary>
        /// Keeps the header size in step with the window, then re-applies the header position to
        /// the window unless the header is detached.
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var width = (int)ActualWidth;
            var height = (int)ActualHeight;
            _header.Width = width;
            _header.Height = height;

            if (_sticker.Header.IsDetached)
            {
                return;
            }
            _sticker_LocationChanged();
        }

        /// <summary>
        /// Copies the window position into the header after a user move. Nothing is copied while
        /// the sticker is locked, or when the move came from _sticker_LocationChanged.
        /// </summary>
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            if (_sticker.IsLocked)
            {
                return;
            }
            if (hasStickerLocationChanged)
                return;
            _header.Left = (int)Left;
            _header.Top = (int)Top;
            
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_sticker.IsLocked)
                return;
            DragMove();
        }

        /// <summary>
        /// Queues the update on the UI dispatcher. The window shows only when the sticker is
        /// visible and not minimalistic; for example, isVisible true with IsMinimalistic true gives
        /// Hidden. An InvalidOperationException from setting Visibility is swallowed.
        /// </summary>
        private void _sticker_IsVisibleChanged(bool isVisible)
        {
            Action act = () =>
            {
                try
                {
                    Visibility = !isVisible || _sticker.IsMinimalistic ? Visibility.Hidden : Visibility.Visible;
                }
                catch (System.InvalidOperationException)
                {
                }
            };
            UIDispatcher.BeginInvoke(act);
        }

        /// <summary>
        /// Moves the window to the header's coordinates on the UI dispatcher, with the flag raised
        /// around the assignment so the resulting move events are skipped.
        /// </summary>
        private void _sticker_LocationChanged()
        {
            if (_sticker == null)
                return;

            Action act = () =>
            {
                hasStickerLocationChanged = true;
                Left = _header.Left;
                Top = _header.Top;
                hasStickerLocationChanged = false;
            };
            UIDispatcher.BeginInvoke(act);
        }

        /// <summary>
        /// Passes !value as the visibility flag, so value true hides this window. With value false
        /// the result still depends on _sticker.IsMinimalistic.
        /// </summary>
        public void SetMinimalistic(bool value)
        {
            _sticker_IsVisibleChanged(!value);
        }

        public void HideFrame()
        {
            _frame.IsVisible = false;
        }

        /// <summary>
        /// Raises the window to the topmost z-order without moving, resizing or activating it, then
        /// does the same for the frame.
        /// </summary>
        public void SetTopmost()
        {
            User32.SetWindowPos(new WindowInteropHelper(this).Handle, HWND.HWND_TOPMOST, 0, 0, 0, 0, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE);
            _frame.SetTopmost();
        }
        #endregion

        private void _recordScreenVideoSession_VideoDetectionStarted()
        {
            _visibleOnVideoDetectionStart = _sticker.IsVisible;
            _sticker.IsVisible = false;
        }

        private void _recordScreenVideoSession_VideoDetectionEnded()
        {
            _sticker.IsVisible = _visibleOnVideoDetectionStart;
        }

        /// <summary>
        /// Saves the bounds before minimizing so Window_StateChanged can put them back; the header
        /// is minimized alongside the window.
        /// </summary>
        private void CaptureSessionHeaderControl_Minimize(object sender, RoutedEventArgs e)
        {
            _restorePosition = RestoreBounds;
            _header.Minimize();
            WindowState = System.Windows.WindowState.Minimized;
            _isMinimized = true;
        }

        /// <summary>
        /// Acts only on a return to Normal after a header-initiated minimize: it restores Left, Top
        /// and the header position, then clears the flag.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (WindowState == System.Windows.WindowState.Normal)
            {
                if (_isMinimized)
                {
                    Top = _restorePosition.Top;
                    Left = _restorePosition.Left;
                    _header.RestorePosition();
                    _isMinimized = false;
                }
            }
        }

        private void CaptureSessionSaveButton_CapturedItemSaved(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Clears loop recording before moving to Stopped. AdjustFrame_Click below sets it before
        /// the same state, and that flag is the only difference the state changer sees.
        /// </summary>
        private void CaptureSessionSaveButton_CapturedItemStopped(object sender, RoutedEventArgs e)
        {
            _stateChanger.IsLoopRecording = false;
            _stateChanger.ChangeState(RecordScreenVideoSessionState.Stopped);
        }
        private void AdjustFrame_Click(object sender, RoutedEventArgs e)
        {
            _stateChanger.IsLoopRecording = true;
            _stateChanger.ChangeState(RecordScreenVideoSessionState.Stopped);
        }

        /// <summary>
        /// Goes to Waiting when the session waits for sound, otherwise straight to Recording.
        /// </summary>
        private void ManualSetup_Record_Click(object sender, RoutedEventArgs e)
        {
            if (_recordScreenVideoSession.WaitForSound)
                _stateChanger.ChangeState(RecordScreenVideoSessionState.Waiting);
            else
                _stateChanger.ChangeState(RecordScreenVideoSessionState.Recording);
        }
        private void ManualSetup_Fullscreen_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Hides the sticker while DetectVideo runs, then shows it again whatever its earlier
        /// visibility was.
        /// </summary>
        private void ManualSetup_Detect_Click(object sender, RoutedEventArgs e)
        {
            _sticker.IsVisible = false;
            _recordScreenVideoSession.DetectVideo();
            _sticker.IsVisible = true;
        }

        private void buttonEditTimer_Click(object sender, RoutedEventArgs e)
        {
            _recordScreenVideoSession.editAutoStopTimer();
        }

        private void buttonActivateTimer_Click(object sender, RoutedEventArgs e)
        {
            _recordScreenVideoSession.activateAutoStopTimer();
        }

        private void buttonCancelTimer_Click(object sender, RoutedEventArgs e)
        {
            _recordScreenVideoSession.cancelAutoStopTimer();
        }
        /// <summary>
        /// Lets through only input of exactly one digit character. Anything else, including
        /// multi-character composition, is marked handled and so never reaches the text box.
        /// </summary>
        private void textBoxTimerMinutes_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!String.IsNullOrEmpty(e.Text) && e.Text.Length == 1 && Char.IsDigit(e.Text[0]))
            {

            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Stops the capture session directly, with no state change through the state changer.
        /// </summary>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            ((CaptureSession)_recordScreenVideoSession).stopCaptureSession();
        }

        /// <summary>
        /// Adds or subtracts one without going below zero: (5, false) gives 4, (0, false) gives 0.
        /// Increment has no upper bound.
        /// </summary>
        private int incrementOrDecrementPositiveValue(int value, bool increment)
        {
            return increment ? value + 1 : (value > 0 ? value - 1 : 0);
        }
        /// <summary>
        /// Horizontal nudges follow increment, while vertical ones invert it. So increment true on
        /// Y turns Top 10 into 9, and Top never drops below 0.
        /// </summary>
        private void fineTunePosition(bool onX, bool increment)
        {
            if (onX)
            {
                _sticker.Area.Left = incrementOrDecrementPositiveValue(_sticker.Area.Left, increment);
            }
            else
            {
                _sticker.Area.Top = incrementOrDecrementPositiveValue(_sticker.Area.Top, !increment);
            }
        }

        
        /// <summary>
        /// Height is inverted the same way: increment true on Y shrinks Height by one, stopping at
        /// 0.
        /// </summary>
        private void fineTuneSize(bool onX, bool increment)
        {
            if (onX)
            {
                _sticker.Area.Width = incrementOrDecrementPositiveValue(_sticker.Area.Width, increment);
            }
            else
            {
                _sticker.Area.Height = incrementOrDecrementPositiveValue(_sticker.Area.Height, !increment);
            }
        }
        /// <summary>
        /// Opens help only if the string resource exists, passing the resource's value to the help
        /// invoker.
        /// </summary>
        private void hyperlinkWaitForSoundInfo_Click(object sender, RoutedEventArgs e)
        {
            if (GUIUtils.ExistsResource("tormeraHelp_ScreenRecording_waitForSound"))
            {
                CytaRo.Help.helpInvoker.InvokeHelp(GUIUtils.GetStringResource("tormeraHelp_ScreenRecording_waitForSound"));
            }
        }
    }
}
