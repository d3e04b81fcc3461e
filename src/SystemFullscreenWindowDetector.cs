/*
 * Reports whether some window currently occupies the screen in full-screen mode. The constructor
 * picks an implementation once, by OS major version: 6 or higher asks the shell for the user
 * notification state, while older versions compare the foreground window's size to its monitor's
 * bounds. Detect simply delegates to the chosen one.
 */
using BelsaTra.Utils;
using static BelsaTra.Utils.Win32Enums;
using Win32Structures = BelsaTra.Utils.Win32Structures;
using System;
using System.Runtime.InteropServices;

namespace CytaRo
{
    public class SystemFullscreenWindowDetector : ISystemFullscreenWindowDetector
    {
        private ISystemFullscreenWindowDetector impl = null;

        /// <summary>
        /// if OS version is WinVista or Above then
        /// the SHQueryUserNotificationState will be used for detecting fullscreen modes.
        /// Otherwise use simple check for the foreground window rect equal to the screen bounds
        /// </summary>
        public SystemFullscreenWindowDetector()
        {
            // The choice is fixed for the detector's lifetime; later calls never switch
            // implementation.
            if (IsWinVistaOrLater())
                impl = new VistaFullscreenWindowDetector();
            else
                impl = new XpFullscreenWindowDetector();
        }

        public bool Detect()
        {
            return impl.Detect();
        }

        static bool IsWinVistaOrLater()
        {
            return System.Environment.OSVersion.Version.Major >= 6;
        }
    }

    class VistaFullscreenWindowDetector : ISystemFullscreenWindowDetector
    {
        public bool Detect()
        {
            // The state starts as QUNS_NOT_PRESENT, which this method treats as not full screen.
            Shell32.QUERY_USER_NOTIFICATION_STATE pquns = Shell32.QUERY_USER_NOTIFICATION_STATE.QUNS_NOT_PRESENT;
            HRESULT hr = Shell32.SHQueryUserNotificationState(ref pquns);

            // Only the busy and Direct3D full-screen states count; every other state returns
            // false.
            if (pquns == Shell32.QUERY_USER_NOTIFICATION_STATE.QUNS_BUSY ||
                pquns == Shell32.QUERY_USER_NOTIFICATION_STATE.QUNS_RUNNING_D3D_FULL_SCREEN)
                return true;
            return false;
        }
    }

    class XpFullscreenWindowDetector : ISystemFullscreenWindowDetector
    {
        /// <summary>
        /// Desktop and shell handles are read once at construction and reused by every Detect call.
        /// </summary>
        private IntPtr desktopHandle;
        private IntPtr shellHandle;

        public XpFullscreenWindowDetector()
        {
            desktopHandle = User32.GetDesktopWindow();
            shellHandle = User32.GetShellWindow();
        }

        public bool Detect()
        {
            var foreWindow = User32.GetForegroundWindow();
            Win32Structures.RECT appBounds = new Win32Structures.RECT();

            // No foreground window, or a foreground desktop or shell window, returns false.
            if (!foreWindow.Equals(IntPtr.Zero))
            {
                if (!foreWindow.Equals(desktopHandle) && !foreWindow.Equals(shellHandle))
                {
                    User32.GetWindowRect(new System.Runtime.InteropServices.HandleRef(null, foreWindow), ref appBounds);
                    System.Drawing.Rectangle screenBounds = System.Windows.Forms.Screen.FromHandle(foreWindow).Bounds;

                    // Only width and height are compared, and they must match exactly: a 1920×1080
                    // window on a 1920×1080 monitor returns true, while one row shorter returns
                    // false.
                    if ((appBounds.bottom - appBounds.top) == screenBounds.Height && (appBounds.right - appBounds.left) == screenBounds.Width)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
