/*
 * A dialog for adding AI credits for cloud processing, bound to a CloudVm. One button opens the
 * credit store page with the current user id in the query string. The other sends the typed
 * licence text to the server's redeem call. The three listed failure results are shown in a task
 * dialog. Any other result writes the returned available credit count onto the view model, or zero
 * when no info comes back.
 */
using TaskDialogInterop;
using TaskDialog = TaskDialogInterop.TaskDialog;
using TormeraComponents;
using TormeraComponents.TormeraServerAPI;
using TormeraComponents.TaskDialogs;
using CytaRo.ParamsEditors.VideoImprover;
using ImproveFiles.VideoImprover.Cloud;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using static TormeraComponents.BannerManager;
using static TormeraComponents.TormeraServerAPI.UserAPI;
using static TormeraComponents.TormeraServerAPI.TormeraServerBaseAPI;

namespace CytaRo.ParamsEditors.VideoImprover
{
    /// <summary>
    /// Interaction logic for AddCreditsDialog.xaml
    /// </summary>
    public partial class AddCreditsDialog : WPFDialog {
        public AddCreditsDialog(CloudVm vm) {
            DataContext = vm;
            InitializeComponent();
            this.SetWindowOwner_MainWnd();
            // The title comes from a string resource with any trailing periods trimmed off.
            Title = GUIUtils.GetStringResource("CloudProcessing_Queue_AICredits_Name").TrimEnd('.');
        }

        void AddMore_Click(object sender, RoutedEventArgs e) {
            BrowserHelper.openUrl($"https://credits-store.example/aicreditstore?userId={TormeraServerBaseAPI.CurrentUserId}", false);
        }

        async void Redeem_Click(object sender, RoutedEventArgs e) {
            // Awaiting the redeem call keeps the UI thread responsive, and the rest of the handler
            // resumes once the server answers.
            var (avecInfo, result) = await UserAPI.redeemAsync(LicenceTextBox.NormalText);
            string text;
            switch (result) {
                case RedeemResult.InvalidLicense:
                    text = GUIUtils.GetStringResource("CloudProcessing_AddUserCredits_Redeem_InvalidLicense");
                    break;
                case RedeemResult.LicenseAlreadyUsed:
                    text = GUIUtils.GetStringResource("CloudProcessing_AddUserCredits_Redeem_LicenseAlreadyUsed");
                    break;
                case RedeemResult.UnknownError:
                    text = GUIUtils.GetStringResource("CloudProcessing_AddUserCredits_Redeem_UnknownError");
                    break;
                // Any result that is not listed leaves text null, and the check below treats that
                // as success and updates the credit count.
                default:
                    text = null;
                    break;
            }

            if (text != null) {
                TaskDialog.Show(new TaskDialogOptions {
                    Content = text,
                    CommonButtons = TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel | TaskDialogCommonButtons.Close,
                });
            } else {
                ((CloudVm)((FrameworkElement)this).DataContext).UserCredits = ((avecInfo != null) ? avecInfo.available : 0);
            }
        }
    }
}
