/*
 * Implements IDialogLauncher for the dialog API as one shared instance, mapping requests onto
 * application windows and services. It covers modal purchase and license dialogs, navigation to a
 * tab, connectivity and store checks, closing the main window and running an update. Members are
 * explicit interface implementations, so they are reachable only through an IDialogLauncher
 * reference.
 */
using System;
using System.Runtime.Serialization.Json;
using CytaRo;
using Dialog_API;


namespace CytaRo
{
    public class DialogAPILauncher : IDialogLauncher
    {
        /// <summary>
        /// The private constructor makes this the only instance.
        /// </summary>
        public static DialogAPILauncher Instance { get; } = new DialogAPILauncher();

        /////////////////////////////////////////////////////////////////////////////////
        private DialogAPILauncher() { }

        IGenericDialogAPIWnd IDialogLauncher.LaunchGenericDialogAPIWnd(object sizeData, object positionData, bool isFrameless)
        {
            GenericDialogAPIWnd wnd = new GenericDialogAPIWnd(sizeData, positionData, isFrameless);
            // The caller receives the window's interface rather than the window object.
            return wnd.GetInterface();
        }

        void IDialogLauncher.LaunchBubble(string caption, string text, int timeout, string actionUid, string actionSource)
        {
        }

        void IDialogLauncher.Start_or_Show_Tormera()
        {
        }

        bool IDialogLauncher.LaunchPreBuyNowDialog(PreBuyNowFeatureTexts featureTexts, object ownerWindow)
        {
            PreBuyNow preBuyNowDialog = new PreBuyNow(featureTexts);
            // The owner is set only when a WPF Window is passed; any other object leaves the
            // dialog unowned.
            if (ownerWindow is System.Windows.Window window)
            {
                preBuyNowDialog.Owner = window;
            }

            var result = preBuyNowDialog.ShowDialog();

            // ShowDialog returns a nullable bool. Only an explicit true counts, so false and null
            // both give false.
            return result.HasValue && result.Value;
        }

        void IDialogLauncher.CloseTormera()
        {
            TormeraComponents.MainWndCommands.Instance.Close();
        }

        bool IDialogLauncher.noInternetAvailable()
        {
            return TormeraComponents.InternetStatus.Instance.NoInternetAvailable;
        }


        bool IDialogLauncher.noFeatureUnavailableDialog()
        {

            return TormeraComponents.TormeraInfo.Instance.IsWindowsStore;
        }

        void IDialogLauncher.showTheEditLicenseDialog(CDialogDescription dialogInfo, System.Windows.Window owner, Action afterDialogClose)
        {
            var licenseEditDialogParams = new TormeraComponents.LicenseEditDialogParams();

            licenseEditDialogParams.showModal = dialogInfo.General.modal;
            licenseEditDialogParams.captionOverride = dialogInfo.General.caption;
            licenseEditDialogParams.contentOveride = dialogInfo.General.content;
            // A missing License section leaves the positioning data null.
            licenseEditDialogParams.dialogAPIPosistioningData = dialogInfo.License?.pos;

            licenseEditDialogParams.actionAfterDialogClosing = afterDialogClose;
            licenseEditDialogParams.owner = owner;

            // The dialog is shown by the registered activation callback, which gets the close
            // action inside these parameters.
            TormeraComponents.CytaRoCallbacks.Action_ShowProductActivationDialog.Invoke(licenseEditDialogParams);
        }


        bool IDialogLauncher.executeNavigationAction(object actionItem)
        {
            // The value stays at the not-available tab only until one of the two known item types
            // replaces it. Any other item returns false without navigating.
            ManagedInterfaces.TormeraTabViews selectedTab = ManagedInterfaces.TormeraTabViews.DefaultTab_NotAvailable;
            if (actionItem is BroadcastNavigation broadcastNavigation)
            {
                selectedTab = broadcastNavigation.getTormeraTab();
            }
            else
            if (actionItem is MusicSearchItem musicSearchItem)
            {
                selectedTab = musicSearchItem.getAudialTab();
            }
            else
            {
                return false;
            }

            TormeraComponents.MainWndBase.NavigateToItemFromOtherTab(selectedTab, actionItem);

            return true;
        }

        void IDialogLauncher.updateTormera()
        {
            if (TormeraComponents.Utils.EasyUpdateHelper.Instance.RunUpdate())
            {
                // The close is queued on the UI dispatcher instead of run inline, so it happens
                // after this call returns.
                BelsaTra.Utils.UIDispatcher.Dispatcher.BeginInvoke((Action)(() => ((IDialogLauncher)this).CloseTormera()));
            }
            else
            {
                BelsaTra.Utils.Logger.Instance().DialogAPILog(BelsaTra.Utils.LogLevels.ll_NORMAL, "Failed to start easy update");
            }
        }
    }
}
