/*
 * Shows a warning task dialog about insufficient RAM and maps the user's choice to Ok or Cancel.
 * Ticking the verification checkbox sets a flag in CaptureTabConfig, whichever button is pressed.
 * The static helper shows the dialog, logs the choice and records a NotEnoughRAM incident, then
 * returns true only for Ok.
 */
using TormeraComponents.TaskDialogs;
using TormeraComponents;
using ManagedConfig;
using BelsaTra.Utils;
using TaskDialogInterop;
using TaskDialog = TaskDialogInterop.TaskDialog;
using CytaRo.TabCapture.Shared;

namespace CytaRo.TabCapture.Video.View;
public class RAMLimitsWarningDialog
{
    public enum Result
    {
        Ok,
        Cancel
    }

    public Result Show()
    {
        var config = TaskDialogOptions.Default;
        config.MainIcon = TaskDialogIcon.Warning;
        config.MainInstruction = GUIUtils.GetStringResource("RAMLimitsWarningDialog_MainInstruction");
        config.Content = GUIUtils.GetStringResource("RAMLimitsWarningDialog_Content");
        config.VerificationText = GUIUtils.GetStringResource("IDS_DontShowAgain_Text");

        // The order matters: Show maps custom button index 0 to Ok and any other index to Cancel.
        config.CustomButtons = new[] { GUIUtils.GetStringResource("IDS_OK"), GUIUtils.GetStringResource("IDS_Cancel") };

        var result = TaskDialog.Show(config);
        // VerificationChecked is nullable, so it is compared to true.
        if (result.VerificationChecked == true)
        {
            CaptureTabConfig.Instance.DoNotShowRAMLimitsWarningAgain = true;
        }

        if (result.CustomButtonResult != null)
        {
            return result.CustomButtonResult == 0 ? Result.Ok : Result.Cancel;
        }

        // A null CustomButtonResult means no custom button was chosen, which counts as Cancel.
        return Result.Cancel;
    }

    public static bool ShowRAMLimitsWarningDialog()
    {
        var d = new RAMLimitsWarningDialog();
        var dialogResult = d.Show();

        var result = dialogResult == Result.Ok;

        //Event for logging
        LogHelper.Warn("RAMLimitsWarningDialog", "ShowRAMLimitsWarningDialog", "PC has not enough RAM and user has selected an option: " + dialogResult.ToString("G"));
        // The incident is recorded for either choice.
        UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.NotEnoughRAM);

        return result;
    }
}
