/*
 * Reference-counts requests for the sync wait dialog so overlapping operations share one window.
 * Each ShowPleaseWait must be matched by one ClosePleaseWait.
 */
using ManagedInterfaces;
using System.Windows;

namespace CytaRo.TormeraSync
{
    public class TormeraSyncUiService : ITormeraSyncUiService
    {
        PleaseWaitForSyncDlg waitDlg = null;
        int refCount = 0;

        public void ShowPleaseWait()
        {
            // The lock serializes counting and window creation between callers.
            lock(this)
            {
                refCount++;
                if (Application.Current.MainWindow != null)
                {
                    // The count still rises when no main window exists, and a later call can then
                    // create the window.
                    if (waitDlg == null)
                    {
                        waitDlg = new PleaseWaitForSyncDlg();
                        waitDlg.Show();
                    }
                }
            }
        }

        public void ClosePleaseWait()
        {
            lock (this)
            {
                // Extra closes beyond the count are ignored. Example: Show, Show, Close keeps the
                // dialog open; a second Close closes it.
                if (refCount > 0)
                {
                    refCount--;
                    if (refCount == 0)
                    {
                        if (waitDlg != null)
                        {
                            waitDlg.Close();
                            waitDlg = null;
                        }
                    }
                }
            }
        }
    }
}
