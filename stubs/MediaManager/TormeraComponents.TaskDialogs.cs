// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.TaskDialogs
{
    public partial interface ITaskDialog
    {
    }

    public partial class TaskDialog
    {
        public static object GetButtonIndexForCommonButton(object commonButtons, int arg2)
        {
            return default;
        }

    
    }

    public partial class TaskDialogCallbackResult
    {

        public string TextBoxErrorMessage { get; set; }
        public bool ResetTimer { get; set; }

        public bool PreventClose { get; set; }
    }

    public partial class TaskDialogNotificationArgs
    {

        public object Notification { get; set; }

        public TaskDialogNotificationArgs(TormeraComponents.TaskDialogs.TaskDialogNotificationType notification)
        {
        }

        public TaskDialogNotificationArgs()
        {
        }
        public TormeraComponents.TaskDialogs.Dialog Dialog { get; set; }

        public object Config { get; set; }
    }

    public enum TaskDialogNotificationType
    {
        TextBoxChanged,
        HyperlinkClicked,
        TextBoxFocused,
        VerificationClicked,
        ClickedTextBoxButton,
        ClickedRadioButton,
        ClickedCommandButton,
        ClickedCustomButton,
        ClickedCommonButton,
        Closed,
        Closing,
        Initialized,
        Timer,
        Created,
    }

    public partial class Dialog
    {
        public void SetCustomButtonHighlightState(int arg1, bool arg2)
        {
        }
    }

    public partial class Show
    {

        public int CustomButtonResult { get; set; }

        public int CommandButtonResult { get; set; }
        public bool VerificationChecked { get; set; }

        public object Result { get; set; }
    }


    public partial class TaskUtil
    {
        public static void Exec(System.Threading.Tasks.Task arg1)
        {
        }
    }

}
