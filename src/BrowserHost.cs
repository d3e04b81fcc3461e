/*
 * Embeds a native browser window in WPF. BuildWindowCore has the live player create it under the
 * given parent, keyed by ID, and DestroyWindowCore destroys the window with that same ID.
 */
using System;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace CytaRo
{
    //Hosts the embedded browser window created by the live player
    public class BrowserHost : HwndHost
    {
        private string ID = null;
        private IntPtr hwndHost = IntPtr.Zero;

        public BrowserHost(string ID)
        {
            this.ID = ID;
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // The parent handle WPF supplies becomes the native window's parent, and the returned
            // handle is kept in hwndHost.
            hwndHost = GlobalPlayer.PlayList.LivePlayerInstance.CreateBrowserWindow(this.ID, hwndParent.Handle);
            return new HandleRef(this, hwndHost);
        }

        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Every message is left unhandled and zero is returned.
            handled = false;
            return IntPtr.Zero;
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            GlobalPlayer.PlayList.LivePlayerInstance.DestroyBrowserWindow(this.ID);
        }
    }
}
