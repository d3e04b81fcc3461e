/*
 * Shows modal OK, Yes/No and Okay/Cancel dialogs and reports which button was chosen. The OK and
 * Yes/No helpers set the owner to the given parent window only if it is loaded, and otherwise use
 * the application's main window. The Okay/Cancel helper passes the parent window to the dialog's
 * constructor. Every helper blocks until its dialog closes.
 */
using CytaRo.TabCapture.Shared.View.CaptureDialogs;
using System.Windows;

namespace CytaRo.TabCapture.Shared.ViewModel
{
    /// <summary>
    /// Helper class for easier showing of dialogs in the specific screen (center of the window)
    /// </summary>
    public static class DialogHelper
    {
        public static void ShowOkDialog(string title, string message, string description, bool narrowWindow = false, Window parentWindow = null)
        {
            Window okDialogWindow = new OkDialog(title, message, description, narrowWindow);
            // An unloaded or missing parent falls back to Application.Current.MainWindow.
            okDialogWindow.Owner = parentWindow != null && parentWindow.IsLoaded ? parentWindow : Application.Current.MainWindow; ;
            okDialogWindow.ShowDialog();
        }
 
        public static bool ShowYesNoDialog(string title, string message, string description, HyperlinkDialogInfos hyperlinkDialogInfos, bool narrowWindow = false, string yesOptionButtonText = null, string noOptionButtonText = null, Window parentWindow = null)
        {
            YesNoDialog yesNoDialogWindow = new YesNoDialog(title, message, description, hyperlinkDialogInfos, narrowWindow, yesOptionButtonText, noOptionButtonText);
            yesNoDialogWindow.Owner = parentWindow != null && parentWindow.IsLoaded ? parentWindow : Application.Current.MainWindow;
            yesNoDialogWindow.ShowDialog();
            // This is read after ShowDialog returns, so it reflects the user's final choice.
            return yesNoDialogWindow.YesOptionClicked;
        }

        public static bool ShowOkayCancelDialog(string title, string message, string description, bool narrowWindow, Window parentWindow)
        {
            // Here the owner is not set directly, because the parent window goes to the dialog's
            // constructor.
            var okayCancelDialogWindow = new OkayCancelDialog(title, message, description, narrowWindow, parentWindow);
            okayCancelDialogWindow.ShowDialog();
            return okayCancelDialogWindow.OkayOptionClicked;
        }
    }
}
