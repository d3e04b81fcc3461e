using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CytaRo
{
    /// <summary>
    /// A hidden form whose window joins the clipboard viewer chain. Its messages are delivered on
    /// the thread that first touches Instance.
    /// </summary>
    public sealed class ClipboardViewer : Form
    {
        public static ClipboardViewer Instance { get; } = new ClipboardViewer();

        /// <summary>
        /// The lock lets other threads read the latest text while the window thread writes it.
        /// </summary>
        private object lockObject = new object();
        private string latestInputText = string.Empty;
        private string LatestInputText
        {
            get
            {
                lock (lockObject)
                {
                    return latestInputText;
                }
            }
            set
            {
                lock (lockObject)
                {
                    latestInputText = value;
                }
            }
        }

        public delegate void ClipboardDataChanged(string dataText);
        public event ClipboardDataChanged OnClipboardDataChanged;
        IntPtr nextClipboardViewer;

        /// <summary>
        /// Reading Handle creates the window. The returned handle is the next viewer and must be
        /// kept so that chain messages can be forwarded.
        /// </summary>
        private ClipboardViewer()
        {
            // Set this Form as a Clipboard Viewer so we can
            // respond to clipboard messages.
            nextClipboardViewer = (System.IntPtr) SetClipboardViewer((int)this.Handle);
        }

        protected override void Dispose(bool disposing)
        {
            // Remove this form from the Clipboard Viewer list.
            ChangeClipboardChain(this.Handle, nextClipboardViewer);

            base.Dispose(disposing);
        }

        [DllImport("User32.dll")]
        private static extern int SetClipboardViewer(int hWndNewViewer);
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);


        private const int WM_DRAWCLIPBOARD = 0x308;
        private const int WM_CHANGECBCHAIN = 0x030D;

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_DRAWCLIPBOARD:
                    // Pass the new clipboard content on to the listeners.
                    DisplayClipboardData();
                    // Each form must pass the Clipboard message on the
                    // to next Clipboard Viewer in the chain.
                    SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                case WM_CHANGECBCHAIN:
                    // This message informs the form when the next Clipboard Viewer
                    // has changed.
                    // We'll check to see if our form is that form...
                    if (m.WParam == nextClipboardViewer)
                    {
                        // If so, we simply replace our nextClipboardViewer.
                        nextClipboardViewer = m.LParam;
                    }
                    else
                    {
                        // Otherwise, we simply pass the message on to the
                        // next Clipboard Viewer
                        SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    }
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        // Read the current clipboard data and report it to the listeners
        //
        private void DisplayClipboardData()
        {
            // If the clipboard cannot be read, for example while another process holds it, no
            // event is raised and the previous text stays.
            try
            {
                IDataObject dataObject = new DataObject();
                dataObject = Clipboard.GetDataObject();

                // RTF wins when both formats are present, so listeners may get RTF markup. Content
                // that is not text is reported as an empty string.
                if (dataObject.GetDataPresent(DataFormats.Rtf))
                {
                    // rich text
                    string result = (dataObject.GetData(DataFormats.Rtf).ToString());
                    DataChanged(result);
                }
                else if (dataObject.GetDataPresent(DataFormats.Text))
                {
                    // plain text
                    string result = (dataObject.GetData(DataFormats.Text).ToString());
                    DataChanged(result);
                }
                else
                {
                    DataChanged(string.Empty);
                }
            }
            catch (Exception)
            {   // we do not want to handle any exceptions inside this simple class
            }
        }

        /// <summary>
        /// The text is stored before the event fires, so handlers calling
        /// AskCurrentClipboardContent already see the new value.
        /// </summary>
        private void DataChanged(string text)
        {
            LatestInputText = text;
            OnClipboardDataChanged?.Invoke(text);
        }

        /// <summary>
        /// This returns the last reported text, not a fresh read, and it is empty until the first
        /// notification.
        /// </summary>
        public string AskCurrentClipboardContent()
        {
            return LatestInputText;
        }

        /// <summary>True when the last reported clipboard content is a non-empty text.</summary>
        public bool HasText => !string.IsNullOrEmpty(LatestInputText);

        /// <summary>The last reported clipboard text (not the window's title).</summary>
        public new string Text => LatestInputText;
    }
}
