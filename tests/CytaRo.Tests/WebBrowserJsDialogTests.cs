/*
 * Checks that the web browser's JavaScript dialog handler answers a before-unload prompt itself:
 * it reports the dialog as handled and continues the callback with true, so leaving the page is
 * not blocked.
 */
using CefSharp;
using Xunit;

namespace CytaRo.Tests
{
    public class WebBrowserJsDialogTests
    {
        private class Callback : IJsDialogCallback
        {
            public bool? Continued;
            public void Continue(bool success) { Continued = success; }
        }

        [Fact]
        public void BeforeUnloadLetsTheNavigationProceed()
        {
            // A null constructor argument is enough, since the before-unload path uses only the
            // callback.
            IJsDialogHandler handler = new TormeraWebBrowserJsDialogHandler(null);
            var callback = new Callback();
            // The browser, frame and reload arguments are null or false; true means the handler
            // took charge of the dialog.
            Assert.True(handler.OnJSBeforeUnload(null, null, "Leave?", false, callback));
            Assert.True(callback.Continued);
        }
    }
}
