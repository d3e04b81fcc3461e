/*
 * Embeds a native dialog in WPF content: the wrapper given to the constructor creates the dialog
 * under the parent handle when WPF builds the host, and destroys it when WPF tears the host down.
 */
using System.Windows.Forms;
using System.Windows.Interop;

using BelsaTra.Utils;
using BelsaTra.BaseServices;
using BelsaTra.BaseServices.DebugUtils;
using System.Media;
using System.Runtime.InteropServices;
using ManagedInterfaces;
using System.Windows.Threading;

namespace CytaRo
{
    class MFCSimpleDlg: HwndHost
    {
        private IUnmanagedDialogWrapper unmanagedWrapper;

        public MFCSimpleDlg(IUnmanagedDialogWrapper wrapper)
        {
            unmanagedWrapper = wrapper;
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            using (new ScopedTraceNET("MFCSimpleDlg.BuildWindowCore"))
            {
                var hwndHost = this.unmanagedWrapper.createDialog(hwndParent.Handle);
                // The returned handle is paired with this host object, which HwndHost then treats
                // as its hosted child window.
                return new HandleRef(this, hwndHost);
            }
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            this.unmanagedWrapper.destroyDialog();
        }
    }
}
