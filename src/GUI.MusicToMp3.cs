/*
 * Asks whether an audiobook should be split into chapters, using a modal task dialog owned by the
 * main window.
 */
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using BelsaTra.Utils;

namespace CytaRo
{
    public class AudiobookSplitIntoChaptersDialog
    {
        public enum Result
        {
            Cancel,
            DontSplit,
            Split
        }

        public AudiobookSplitIntoChaptersDialog()
        {
        }

        public Result Show()
        {
            var options = TaskDialogInterop.TaskDialogOptions.Default;
            options.Owner = System.Windows.Application.Current.MainWindow;
            options.Title = GUIUtils.GetStringResource("Command_BurnAudiobooks");
            options.MainInstruction = GUIUtils.GetStringResource("AudiobookSplitIntoChaptersDialog_MainInstruction");
            options.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.Cancel;
            options.CommandButtons = new string[] { GUIUtils.GetStringResource("AudiobookSplitIntoChaptersDialog_DontSplit"), GUIUtils.GetStringResource("AudiobookSplitIntoChaptersDialog_Split") };
            var res = TaskDialogInterop.TaskDialog.Show(options);

            // Command button 0 is the don't-split option and any other index means splitting. A
            // null result, from Cancel or the close box, gives Cancel.
            return res.CommandButtonResult != null ? ((int)res.CommandButtonResult == 0 ? Result.DontSplit : Result.Split) : Result.Cancel;
        }
    }
}
