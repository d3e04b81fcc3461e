/*
 * Drives the minimalistic recording sticker window, which shows only while the sticker is visible
 * and minimalistic and hides itself after a few seconds without mouse activity. While it is shown,
 * a one-second DispatcherTimer counts down from AUTO_HIDE_TIME, and global low-level mouse and
 * keyboard hooks are installed. A mouse move anywhere resets the countdown and reshows the window,
 * and Alt+S stops recording. The static hook callbacks reach the window through staticInstance,
 * which only the state-changer constructor sets. Window moves are snapped back to the header
 * position, with a flag stopping the window from echoing its own move.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Capture;
using BelsaTra.Utils;
using BelsaTra.Utils.Win32Structures;
using BelsaTra.Utils.Win32Defs;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using BelsaTra.RSControls;
using log4net;

namespace CytaRo
{
    public partial class RecordScreenVideoStickerMinimalisticWindow : WPFWindow
    {
        private IRecordScreenVideoSession _recordScreenVideoSession;

        /// <summary>
        /// Most recent window built with the state-changer constructor; the static hook callbacks
        /// reach the window only through this field.
        /// </summary>
        public static RecordScreenVideoStickerMinimalisticWindow staticInstance = null;

        private IRecordScreenVideoSticker _sticker;
        private IVideoStickerHeader _header;
        private IRecordScreenVideoSessionStateChanger _stateChanger;
        /// <summary>
        /// Ticks once per second; StartAutoHideTimer and StopAutoHideTimer install and remove both
        /// hooks together with it.
        /// </summary>
        private DispatcherTimer autoHideTimer;
        private bool hasStickerLocationChanged = false;
        /// <summary>
        /// Last point reported by the mouse hook, so repeated move messages at the same position
        /// are ignored.
        /// </summary>
        private POINT previousPt = new POINT();
        /// <summary>
        /// While the pointer is over the window, ticks leave the countdown untouched.
        /// </summary>
        private bool isMouseOver = false;
        /// <summary>
        /// Number of one-second ticks without mouse movement before the window hides.
        /// </summary>
        private static int AUTO_HIDE_TIME = 4;
        private int autoHideTimeCur = 0;
        /// <summary>
        /// True when the countdown hid the window, as opposed to hiding driven by sticker
        /// visibility.
        /// </summary>
        private bool isAutoHidden = false;

        private MouseHook _mouseHook = new MouseHook();
        private KeyboardHook _keyboardHook = new KeyboardHook();

        /// <summary>
        /// Registers this window as staticInstance and creates the timer. The parameterless
        /// constructor does neither, and the auto-hide methods need the timer created here.
        /// </summary>
        public RecordScreenVideoStickerMinimalisticWindow(IRecordScreenVideoSessionStateChanger stateChanger)
        {
            staticInstance = this;

            _stateChanger = stateChanger;

            InitializeComponent();

            CreateAutoHideTimer();
        }
        public RecordScreenVideoStickerMinimalisticWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the session and subscribes to sticker visibility and location; Window_Unloaded
        /// removes both handlers.
        /// </summary>
        public void SetDataModel(IRecordScreenVideoSession recordScreenVideoSession)
        {
            _recordScreenVideoSession = recordScreenVideoSession;
            _sticker = _recordScreenVideoSession.Sticker;
            _header = _recordScreenVideoSession.Sticker.MinimalisticHeader;

            this.DataContext = recordScreenVideoSession;
 
            _sticker.IsVisibleChanged += _sticker_IsVisibleChanged;
            _sticker.LocationChanged += _sticker_LocationChanged;
        }

        #region events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
            _header.Width = (int)ActualWidth;
            _header.Height = (int)ActualHeight;
        }

        /// <summary>
        /// Removes the subscriptions and stops the timer, which also releases both hooks.
        /// </summary>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            _sticker.IsVisibleChanged -= _sticker_IsVisibleChanged;
            _sticker.LocationChanged -= _sticker_LocationChanged;

            StopAutoHideTimer();
        }

        private void Window_Closed(object sender, EventArgs e)
        {

        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _header.Width = (int)ActualWidth;
            _header.Height = (int)ActualHeight;

            _sticker_LocationChanged();
        }

        /// <summary>
        /// Nothing in this window writes its position into the header, so any move it did not cause
        /// is answered by re-applying the header's coordinates.
        /// </summary>
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            if (hasStickerLocationChanged)
                return;
            _sticker_LocationChanged();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_sticker.IsLocked)
                return;
            DragMove();
        }

        /// <summary>
        /// Queued on the UI dispatcher. The window shows only when the sticker is visible and
        /// minimalistic; showing starts the countdown and hooks, and hiding stops them. An
        /// InvalidOperationException is swallowed.
        /// </summary>
        private void _sticker_IsVisibleChanged(bool isVisible)
        {
            Action act = () =>
            {
                try
                {
                    Visibility = !isVisible || !_sticker.IsMinimalistic ? Visibility.Hidden : Visibility.Visible;
                    if (Visibility == Visibility.Visible)
                        StartAutoHideTimer();
                    else
                        StopAutoHideTimer();
                }
                catch (System.InvalidOperationException)
                {
                }
            };
            UIDispatcher.BeginInvoke(act);
            

        }

        /// <summary>
        /// Returns early when the state already matches, checked before the queued action runs.
        /// Unhiding resets the countdown to AUTO_HIDE_TIME. Visibility changes here leave the timer
        /// and hooks running, so a later mouse move can reshow the window.
        /// </summary>
        private void SetAutoHidden(bool value)
        {
            if (isAutoHidden == value)
                return;

            Action act = () =>
            {
                isAutoHidden = value;
                if (!isAutoHidden)
                {
                    autoHideTimeCur = AUTO_HIDE_TIME;
                }

                try
                {
                    Visibility = !isAutoHidden ? Visibility.Visible : Visibility.Hidden;
                }
                catch (System.InvalidOperationException)
                {
                }
            }; 
            UIDispatcher.BeginInvoke(act);
        }

        private void _sticker_LocationChanged()
        {
            if (_sticker == null)
                return;

            Action act = () => {
                hasStickerLocationChanged = true;
                Left = _header.Left;
                Top = _header.Top;
                hasStickerLocationChanged = false;
            };
            UIDispatcher.BeginInvoke(act);
        }

        /// <summary>
        /// Passes value through unchanged, so value true shows this window only if
        /// _sticker.IsMinimalistic is also true.
        /// </summary>
        public void SetMinimalistic(bool value)
        {
            _sticker_IsVisibleChanged(value);
        }
        public void SetTopmost()
        {
            User32.SetWindowPos(new WindowInteropHelper(this).Handle, HWND.HWND_TOPMOST, 0, 0, 0, 0, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE);
        }
        #endregion



        private void PressKeyToStop_Click(object sender, RoutedEventArgs e)
        {
            StopRecording();
        }

        /// <summary>
        /// Public so the keyboard hook can reach it; clears loop recording before moving to
        /// Stopped.
        /// </summary>
        public void StopRecording()
        {
            _stateChanger.IsLoopRecording = false;
            _stateChanger.ChangeState(RecordScreenVideoSessionState.Stopped);
        }

        #region auto-hide
        private void CreateAutoHideTimer()
        {
            autoHideTimer = new DispatcherTimer();
            autoHideTimer.Interval = TimeSpan.FromSeconds(1);
            autoHideTimer.Tick += new EventHandler(autoHideTimer_Tick);
        }

        /// <summary>
        /// Resets the countdown on every call. The timer starts and the hooks are installed only
        /// when the timer is not already running, so repeated calls do not add hooks twice.
        /// </summary>
        private void StartAutoHideTimer()
        {
            isAutoHidden = false;
            autoHideTimeCur = AUTO_HIDE_TIME;
            if (!autoHideTimer.IsEnabled)
            {
                autoHideTimer.Start();
                _mouseHook.AddHook();
                _keyboardHook.AddHook();
            }
        }

        /// <summary>
        /// Stops the timer and releases both hooks only if the timer is running, mirroring
        /// StartAutoHideTimer.
        /// </summary>
        private void StopAutoHideTimer()
        {
            if (autoHideTimer.IsEnabled)
            {
                autoHideTimer.Stop();
                _mouseHook.RemoveHook();
                _keyboardHook.RemoveHook();
            }
        }

        /// <summary>
        /// Each tick decrements the countdown unless the mouse is over the window. With
        /// AUTO_HIDE_TIME 4, the fourth tick reaches 0 and hides the window. Later ticks go below
        /// zero and call SetAutoHidden(true), which then returns early.
        /// </summary>
        private void autoHideTimer_Tick(object sender, EventArgs e)
        {
            if (isMouseOver)
                return;
            if (--autoHideTimeCur > 0)
                return;
            SetAutoHidden(true);
        }

        /// <summary>
        /// Entering the window with the pointer cancels auto-hide and pauses the countdown until
        /// the pointer leaves.
        /// </summary>
        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            isMouseOver = true;
            if (isAutoHidden)
                SetAutoHidden(false);
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            isMouseOver = false;
        }

        /// <summary>
        /// Called from the mouse hook for each WM_MOUSEMOVE; a move to a new point resets the
        /// countdown and reshows the window.
        /// </summary>
        private void OnMouseMove(POINT pt)
        {
            if (pt.x == previousPt.x && pt.y == previousPt.y)
                return;
            previousPt = pt;
            autoHideTimeCur = AUTO_HIDE_TIME;
            SetAutoHidden(false);
        }

        /// <summary>
        /// Wraps a global low-level mouse hook. The delegate is kept in a field so it stays
        /// referenced while the hook is installed. AddHook removes any existing hook first, and the
        /// handle is static, shared by all instances.
        /// </summary>
        private class MouseHook
        {
            private static IntPtr hHook = IntPtr.Zero;
            private HookProc HookProcedure;

            public void AddHook()
            {
                RemoveHook();
                HookProcedure = new HookProc(HookProc);
                // The hook is registered with a zero module handle and thread id 0, which makes it
                // global; the process and module objects are opened and disposed only around the
                // call.
                using (Process curProcess = Process.GetCurrentProcess())
                using (ProcessModule curModule = curProcess.MainModule)
                    hHook = User32.SetWindowsHookEx(HookType.WH_MOUSE_LL, HookProcedure, IntPtr.Zero, 0);

                if (hHook == IntPtr.Zero)
                {
                }
            }
            /// <summary>
            /// Clears the handle only when UnhookWindowsHookEx succeeds, so a failed unhook leaves
            /// it set for a later attempt.
            /// </summary>
            public void RemoveHook()
            {
                if (hHook == IntPtr.Zero)
                    return;
                bool ret = User32.UnhookWindowsHookEx(hHook);
                if (ret == false)
                {
                    return;
                }
                hHook = IntPtr.Zero;
            }
            /// <summary>
            /// A non-negative nCode means the message may be inspected, and only WM_MOUSEMOVE is
            /// forwarded to the window. Every path ends in CallNextHookEx, so mouse input is never
            /// swallowed.
            /// </summary>
            public static IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
            {
                if (nCode >= 0)
                {
                    if (RecordScreenVideoStickerMinimalisticWindow.staticInstance != null)
                    {
                        if ((int)wParam == (int)MouseMessages.WM_MOUSEMOVE)
                        {
                            MOUSEHOOKSTRUCT MyMouseHookStruct = (MOUSEHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(MOUSEHOOKSTRUCT));
                            RecordScreenVideoStickerMinimalisticWindow.staticInstance.OnMouseMove(MyMouseHookStruct.pt);
                        }
                    }
                }
                return User32.CallNextHookEx(hHook, nCode, wParam, lParam);
            }
        }

        /// <summary>
        /// Same structure as MouseHook, but installs a global low-level keyboard hook.
        /// </summary>
        private class KeyboardHook
        {
            private static IntPtr hHook = IntPtr.Zero;
            private HookProc HookProcedure;

            public void AddHook()
            {
                RemoveHook();
                HookProcedure = new HookProc(HookProc);
                using (Process curProcess = Process.GetCurrentProcess())
                using (ProcessModule curModule = curProcess.MainModule)
                    hHook = User32.SetWindowsHookEx(HookType.WH_KEYBOARD_LL, HookProcedure, IntPtr.Zero, 0);

                if (hHook == IntPtr.Zero)
                {
                }
            }
            public void RemoveHook()
            {
                if (hHook == IntPtr.Zero)
                    return;
                bool ret = User32.UnhookWindowsHookEx(hHook);
                if (ret == false)
                {
                    return;
                }
                hHook = IntPtr.Zero;
            }
            /// <summary>
            /// For nCode 0, a key event for VK_S whose flags equal exactly LLKHF_ALTDOWN calls
            /// StopRecording. It then returns 1, which keeps that keystroke from the rest of the
            /// hook chain and the target window. An Alt+S press matches; the release also carries
            /// LLKHF_UP, so it does not match and is passed on like every other event.
            /// </summary>
            private static IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
            {
                if (nCode == 0)
                {
                    KBDLLHOOKSTRUCT hookStruct = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
                    const uint VK_S = 83;
                    if (hookStruct.vkCode == VK_S && hookStruct.flags == KBDLLHOOKSTRUCTFlags.LLKHF_ALTDOWN)
                    {
                        RecordScreenVideoStickerMinimalisticWindow.staticInstance.StopRecording();
                        return new IntPtr(1);
                    }
                }
                return User32.CallNextHookEx(hHook, nCode, wParam, lParam);
            }
        }
        #endregion
    }
}
