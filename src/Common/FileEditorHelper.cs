/*
 * Shows the two modal task dialogs for exporting a part: a save prompt and an error notice. The
 * save prompt pre-fills a text box with the given title and offers three custom buttons. A
 * callback highlights the first button when the dialog is created. All visible text is looked up
 * by resource key.
 */
using TormeraComponents.TaskDialogs;
using BelsaTra.Utils;
using TaskDialogInterop;
using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;

namespace CytaRo.Common;

public class FileEditorHelper
{
    public static TaskDialogResult ShowExportPartDialog(string title)
    {
        TaskDialogOptions taskDialogOptions = new TaskDialogOptions()
        {
            Title = GUIUtils.GetStringResource("PartExportMode_SaveDialog_Title"),
            TextBoxLabel = GUIUtils.GetStringResource("EditMode_Prompt_Title"),
            ShowTextBox = true,
            TextBoxContent = title,
            CustomButtons = new[]
            {
                GUIUtils.GetStringResource("cmf_Export_GroupHeader"),
                GUIUtils.GetStringResource("PartExportMode_SaveDialog_Btn_ExportEdit"),
                GUIUtils.GetStringResource("IDS_Cancel")
            },
            Content = GUIUtils.GetStringResource("PartExportMode_SaveDialog_Disclaimer"),
            Callback = ShowExportPartDialogCallback
        };
        // The call blocks until the user closes the dialog, and the caller reads the chosen button
        // from the returned result.
        return TaskDialog.Show(taskDialogOptions);
    }

    private static TaskDialogCallbackResult? ShowExportPartDialogCallback(TaskDialogNotificationArgs e)
    {
        switch (e.Notification)
        {
            case TaskDialogNotificationType.Created:
                // Index 0 is the first entry of CustomButtons; the highlight is set once, on
                // creation, so changing the button order changes which one is highlighted.
                e.Dialog.SetCustomButtonHighlightState(0, true);
                break;
        }
        // Null is returned for every notification, including Created.
        return null;
    }

    public static void ShowExportErrorDialog()
    {
        TaskDialog.Show(
            new TaskDialogOptions()
            {
                MainIcon = TaskDialogIcon.Error,
                MainInstruction = GUIUtils.GetStringResource("PartExportMode_ExportAction_Error_MainInstruction"),
                Content = GUIUtils.GetStringResource("PartExportMode_ExportAction_Error_Content"),
                CommonButtons = TaskDialogCommonButtons.OK
            });
    }
}
