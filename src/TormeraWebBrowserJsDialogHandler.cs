/*
 * Handles the page's JavaScript dialogs in CefSharp without showing any of them. Before-unload
 * prompts and alert, confirm and prompt dialogs are all answered at once with success, and
 * returning true tells CEF that the handler has dealt with them. OnJSDialog also logs the message
 * and the default prompt text at debug level. The version string combines the Chromium, CEF and
 * CefSharp versions that Cef reports.
 */
using CefSharp;
using BelsaTra.Utils;

namespace CytaRo
{
    public class TormeraWebBrowserJsDialogHandler : IJsDialogHandler
    {
        public static readonly string VersionNumberString = string.Format("Chromium: {0}, CEF: {1}, CefSharp: {2}", Cef.ChromiumVersion, Cef.CefVersion, Cef.CefSharpVersion);

        ITormeraWebBrowser webBrowser;

        public TormeraWebBrowserJsDialogHandler(ITormeraWebBrowser webBrowser)
        {
            this.webBrowser = webBrowser;
        }
        void IJsDialogHandler.OnDialogClosed(IWebBrowser browserControl, IBrowser browser)
        {
        }

        /// <summary>
        /// Returns true and continues the callback, taking over the before-unload prompt so no
        /// dialog is shown.
        /// </summary>
        bool IJsDialogHandler.OnJSBeforeUnload(IWebBrowser browserControl, IBrowser browser, string message, bool isReload, IJsDialogCallback callback)
        {
            // Continuing with true lets the page unload or reload without asking the user.
            callback.Continue(true);
            return true;
        }

        bool IJsDialogHandler.OnJSDialog(IWebBrowser browserControl, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage)
        {
            Logger.Instance().WriteLog(LogLevels.Debug, "TormeraWebBrowserJsDialogHandler.OnJSDialog: " + messageText + " - " + defaultPromptText);
            // Every dialog type is accepted the same way, with no user input given.
            callback.Continue(true);
            return true;
        }

        void IJsDialogHandler.OnResetDialogState(IWebBrowser browserControl, IBrowser browser)
        {
        }
    }    
}
