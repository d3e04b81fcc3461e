using CefSharp;

namespace CytaRo
{
    /// <summary>
    /// Hands each navigation to the browser's onBeforeBrowse, so a subclass decides which links
    /// to cancel (true cancels, CefSharp's convention).
    /// </summary>
    class TormeraWebBrowserRequestHandler : IRequestHandler
    {
        ITormeraWebBrowser webBrowser;
        public TormeraWebBrowserRequestHandler(ITormeraWebBrowser webBrowser)
        {
            this.webBrowser = webBrowser;
        }

        public bool OnBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool isRedirect)
        {
            return webBrowser.onBeforeBrowse(browserControl, browser, frame, request, isRedirect);
        }
    }
}
