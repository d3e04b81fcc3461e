/*
 * Implements the dialog launcher interface explicitly, so its members are reachable only through a
 * Dialog_API.IDialogLauncher reference. Some requests are served here by building WPF windows or
 * closing the main window. The rest are forwarded to the shared DialogAPILauncher instance.
 */
using TormeraComponents;
using System.Windows.Controls;

namespace CytaRo
{
    public class GenericDialogAPIWnd4Kernel : Dialog_API.IDialogLauncher
    {
        Dialog_API.IGenericDialogAPIWnd Dialog_API.IDialogLauncher.LaunchGenericDialogAPIWnd(object sizeData, object positionData, bool isFrameless)
        {
            // The window gets the caller's size, position and frame data unchanged, and the caller
            // receives only the interface from GetInterface, never the window object itself.
            GenericDialogAPIWnd dlg = new GenericDialogAPIWnd(sizeData, positionData, isFrameless);
            return dlg.GetInterface();
        }

        void Dialog_API.IDialogLauncher.LaunchBubble(string caption, string text, int timeout, string actionUid, string actionSource)
        {
        }

        void Dialog_API.IDialogLauncher.Start_or_Show_Tormera()
        {

        }

        // The newer interface hands the texts as one object; they are spread into the older form.
        bool Dialog_API.IDialogLauncher.LaunchPreBuyNowDialog(Dialog_API.PreBuyNowFeatureTexts t, object ownerWindow)
        {
            return LaunchPreBuyNowDialog(t.Caption, t.MainInstruction, t.Description, t.LinkText, t.UrlHyperlink, t.TextButtonOK, t.TextButtonCancel);
        }

        bool LaunchPreBuyNowDialog(string caption, string mainInstruction, string description, string linkText, string urlHyperlink, string textButtonOK, string textButtonCancel)
        {
            PreBuyNow dlg = new PreBuyNow(caption, mainInstruction, description, linkText, urlHyperlink, textButtonOK, textButtonCancel);
            // ShowDialog blocks until the dialog closes and returns a nullable result. A null
            // result is reported as false, so only an explicit true counts as acceptance.
            bool? show = dlg.ShowDialog();
            if (show.HasValue) return (bool)show;
            else return false;
        }

        void Dialog_API.IDialogLauncher.CloseTormera()
        {
            // Closing goes through the MainWndCommands singleton rather than through a window
            // reference held by this launcher.
            MainWndCommands.Instance.Close();
        }

        // Members that only the newer interface has: this older launcher hands them to the newer one.
        static Dialog_API.IDialogLauncher Newer => DialogAPILauncher.Instance;
        void Dialog_API.IDialogLauncher.updateTormera() => Newer.updateTormera();
        bool Dialog_API.IDialogLauncher.executeNavigationAction(object actionItem) => Newer.executeNavigationAction(actionItem);
        void Dialog_API.IDialogLauncher.showTheEditLicenseDialog(Dialog_API.CDialogDescription dialogInfo, System.Windows.Window owner, System.Action afterDialogClose) => Newer.showTheEditLicenseDialog(dialogInfo, owner, afterDialogClose);
        bool Dialog_API.IDialogLauncher.noFeatureUnavailableDialog() => Newer.noFeatureUnavailableDialog();
        bool Dialog_API.IDialogLauncher.noInternetAvailable() => Newer.noInternetAvailable();
    }
}
