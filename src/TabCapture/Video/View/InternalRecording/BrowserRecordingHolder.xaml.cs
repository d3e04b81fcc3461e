/*
 * Holds the capture web browser in a container panel and lets callers find, detach and reattach it
 * through IInternalBrowserHolder. Lookups scan browserContainer's children and return the first
 * match or null. The element handed out by the ref overload of CutCaptureBrowser can be passed to
 * InsertCaptureBrowser, which adds it only when no CaptureWebBrowser is present. Navigation is
 * forwarded to the contained browser and is skipped when there is none.
 */
using CytaRo.TabCapture.Shared.View.CaptureWebBrowser;
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InternalRecording
{
    /// <summary>
    /// Interaction logic for BrowserRecordingHolder.xaml
    /// </summary>
    public partial class BrowserRecordingHolder : UserControl, IInternalBrowserHolder
    {
        #region Constructor
        public BrowserRecordingHolder()
        {
            InitializeComponent();
        }

        public ManagedInterfaces.IInternalBrowserHolder GetBrowserHolder()
        {
            return this;
        }

        #endregion


        #region Logic

        /// <summary>
        /// Matches on the ICaptureBrowser interface, while GetCaptureBrowserElement matches the
        /// concrete CaptureWebBrowser type.
        /// </summary>
        public ManagedInterfaces.ICaptureBrowser GetCaptureBrowser()
        {
            foreach (object child in browserContainer.Children)
            {
                if (child is ICaptureBrowser)
                {
                    return child as ICaptureBrowser;
                }
            }

            return null;
        }

        public UIElement GetCaptureBrowserElement()
        {
            foreach (object child in browserContainer.Children)
            {
                if (child is CaptureWebBrowser)
                {
                    return child as CaptureWebBrowser;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true whether or not a browser was found, so the result does not say that
        /// anything was removed.
        /// </summary>
        public bool CutCaptureBrowser()
        {
            CaptureWebBrowser captureBrowser = GetCaptureBrowserElement() as CaptureWebBrowser;

            if (captureBrowser != null)
            {
                browserContainer.Children.Remove(captureBrowser);
            }

            return true;
        }

        /// <summary>
        /// element is overwritten only when a browser is found; otherwise the caller's value stays
        /// as it was.
        /// </summary>
        public bool CutCaptureBrowser(ref UIElement element)
        {
            CaptureWebBrowser captureBrowser = GetCaptureBrowserElement() as CaptureWebBrowser;

            if (captureBrowser != null)
            {
                element = captureBrowser;
                browserContainer.Children.Remove(captureBrowser);
            }

            return true;
        }

        public bool InsertCaptureBrowser(UIElement element)
        {
            // This method never adds a second CaptureWebBrowser, and it returns true even when the
            // element was not added.
            if (GetCaptureBrowserElement() == null)
            {
                browserContainer.Children.Add(element);
            }

            return true;
        }

        public void NavigateToUrl(string url)
        {
            GetCaptureBrowser()?.NavigateToUrl(url);
        }

        #endregion

    }
}
