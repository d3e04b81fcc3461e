// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TaskDialogInterop
{
    public partial interface IActiveTaskDialog
    {

        void ClickCommonButton(int arg1);

        void SetProgressBarMarquee(bool arg1, int arg2);

        void SetMarqueeProgressBar(bool arg1);

        void SetCustomButtonEnabledState(int arg1, bool arg2);
        void ClickCustomButton(int arg1);
    }

    public partial class ImportSpotifyPlaylistDialog
    {

        public string ErrorMessage { get; set; }
        public bool ShowDialog()
        {
            return default;
        }

        public object SpotifyLink { get; set; }
    }

    public partial class TaskDialog
    {

        public static TaskDialogInterop.TaskDialogResult Show(TaskDialogInterop.TaskDialogOptions opts)
        {
            return default;
        }
        public partial class CombinedMainInstructionAndContent
        {

        public string Content { get; set; }

        public string MainInstruction { get; set; }

        public CombinedMainInstructionAndContent(string arg1)
        {
        }
        public CombinedMainInstructionAndContent()
        {
        }
        }

        public static object GetButtonIndexForCommonButton(object commonButtons, TaskDialogInterop.TaskDialogSimpleResult no)
        {
            return default;
        }
    }

    public enum TaskDialogCommonButtons
    {
        YesNoCancel,
        Ok,
        OKCancel,
        YesNo,
        Close,
        Cancel,
        RetryCancel,
    }

    public partial class TaskDialogOptions
    {

        public System.Func<TaskDialogInterop.IActiveTaskDialog, TaskDialogInterop.VistaTaskDialogNotificationArgs, object, bool> Callback { get; set; }

        public string[] CustomButtons { get; set; }

        public string VerificationText { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string MainInstruction { get; set; }

        public bool AllowDialogCancellation { get; set; }

        public static TaskDialogInterop.TaskDialogOptions Default { get; set; }

        public object MainIcon { get; set; }

        public object DefaultButtonIndex { get; set; }

        public string FooterText { get; set; }

        public bool ShowProgressBar { get; set; }

        public string[] CommandButtons { get; set; }

        public TaskDialogInterop.TaskDialogCommonButtons CommonButtons { get; set; }

        public bool EnableCallbackTimer { get; set; }

        public object FooterIcon { get; set; }
    }

    public partial class TaskDialogResult
    {

        public int CustomButtonResult { get; set; }
        public bool VerificationChecked { get; set; }

        public TaskDialogInterop.TaskDialogSimpleResult Result { get; set; }

        public object CommandButtonResult { get; set; }
    }

    public enum TaskDialogSimpleResult
    {
        Ok,
        No,
        Yes,
        Retry,
        Cancel,
    }

    public partial class VistaTaskDialogIcon
    {

        public static object Error { get; set; }
        public static object Warning { get; set; }
    }

    public enum VistaTaskDialogNotification
    {
        HyperlinkClicked,
        Created,
        Timer,
    }

    public partial class VistaTaskDialogNotificationArgs
    {
        public string Hyperlink { get; set; }

        public TaskDialogInterop.VistaTaskDialogNotification Notification { get; set; }
    }

    public partial class ShowInfo
    {
    }


    public partial class CustomButtonResult
    {
    }

}
