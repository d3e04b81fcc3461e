/*
 * Manages a capture browser embedded in browserContainer and lets callers find, detach, attach or
 * navigate it. Each lookup scans the container's children in order and returns the first match or
 * null, so the cut and insert methods act on whatever element the lookup finds. A browser cut from
 * one holder can be passed to another holder's InsertCaptureBrowser.
 */
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.InternalRecording
{
    /// <summary>
    /// Interaction logic for BrowserRecordingHolder.xaml
    /// </summary>
    public partial class BrowserRecordingHolder : UserControl, IInternalBrowserHolder
    {
		public BrowserRecordingHolder()
		{
            InitializeComponent();
		}

		public IInternalBrowserHolder GetBrowserHolder()
        {
            return this;
        }

        /// <summary>
        /// Matches by the ICaptureBrowser interface, while GetCaptureBrowserElement matches the
        /// concrete CaptureWebBrowser type.
        /// </summary>
        public ICaptureBrowser GetCaptureBrowser()
        {
            foreach (object child in browserContainer.Children)
            {
                ICaptureBrowser element = child as ICaptureBrowser;
                if (element is not null)
                    return element;
            }
            return null;
        }

        public UIElement GetCaptureBrowserElement()
        {
            foreach (object child in browserContainer.Children)
            {
                CaptureWebBrowser.CaptureWebBrowser element = child as CaptureWebBrowser.CaptureWebBrowser;
                if (element is not null)
                    return element;
            }
            return null;
        }

        public bool CutCaptureBrowser()
        {
            UIElement browserElement = GetCaptureBrowserElement() as CaptureWebBrowser.CaptureWebBrowser;
            if (browserElement is not null)
            {
                browserContainer.Children.Remove(browserElement);
            }
            return true;
        }
        /// <summary>
        /// The ref argument is left unchanged when no browser is found, and the method returns true
        /// either way.
        /// </summary>
        public bool CutCaptureBrowser(ref UIElement element)
        {
            UIElement browserElement = GetCaptureBrowserElement() as CaptureWebBrowser.CaptureWebBrowser;
            if (browserElement is not null)
            {
                element = browserElement;
                browserContainer.Children.Remove(browserElement);
            }
            return true;
        }

        /// <summary>
        /// Adding is skipped when a CaptureWebBrowser is already present, so a second insert leaves
        /// the first browser in place.
        /// </summary>
        public bool InsertCaptureBrowser(UIElement element)
        {
            if (GetCaptureBrowserElement() is null)
            {
                browserContainer.Children.Add(element);
            }
            return true;
        }
        public void NavigateToUrl(string url)
        {
            GetCaptureBrowser()?.NavigateToUrl(url, false);
        }
    }
}
