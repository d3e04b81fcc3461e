using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using BelsaTra.Utils;

namespace CytaRo
{
    public class SessionWindowUtils
    {
        /// <summary>
        /// Puts the window above all non-topmost windows without activating, moving or resizing it.
        /// The window must already have a handle.
        /// </summary>
        public static void SetTopmostWindow(Window wnd)
        {
            User32.SetWindowPos(
                     new WindowInteropHelper(wnd).Handle,
                     HWND.HWND_TOPMOST,
                     0, 0, 0, 0,
                     SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE);
        }

        /// <summary>
        /// Retrieves the time since the last Mouse or Keyboard activity in the OS session in seconds
        /// </summary>
        public static int GetSystemIdleTime()
        {
            // Stays 0 when GetLastInputInfo fails, which reads as recent input.
            int systemIdleTime = 0;

            // Create tagLASTINPUTINFO struct object and set size member
            User32.LASTINPUTINFO lastInPut = new User32.LASTINPUTINFO();
            lastInPut.cbSize = (uint)Marshal.SizeOf(lastInPut);
            lastInPut.dwTime = 0;

            if (User32.GetLastInputInfo(ref lastInPut))
            {
                int time = (int)lastInPut.dwTime;

                int totalTickCount = Environment.TickCount;
                // Both values are milliseconds since boot, and integer division truncates. For
                // example, 2500 ms idle gives 2.
                systemIdleTime = (totalTickCount - time) / 1000;
            }

            return systemIdleTime;
        }

        /// <summary>
        /// Checks if there are any Keyboard or Mouse activity
        /// </summary>
        public static bool DetectUserActivity()
        {
            // True when the last input was less than a second ago. Also true when the idle time
            // could not be read.
            return GetSystemIdleTime() < 1;
        }

    }
}
