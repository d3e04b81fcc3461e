/*
 * CefSharp context-menu handler that empties the menu model before the menu is built. Returning
 * false from OnContextMenuCommand and RunContextMenu leaves commands and display to CEF's default
 * handling, which shows nothing for an empty model. The result is that pages get no right-click
 * menu.
 */
using CefSharp;

namespace CytaRo
{
    /// <summary>
    /// The program's pages show no context menu: the menu model is emptied before it opens.
    /// </summary>
    class TormeraWebBrowserMenuHandler : IContextMenuHandler
    {
        public void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            model.Clear();
        }

        public bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            return false;
        }

        public void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        public bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }
}
