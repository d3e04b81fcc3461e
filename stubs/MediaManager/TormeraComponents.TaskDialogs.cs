// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.TaskDialogs
{
    public partial interface ITaskDialog
    {
    }

    public partial class TaskDialog
    {
        public static int? GetButtonIndexForCommonButton(object commonButtons, int arg2)
        {
            return default;
        }

    
    }

    public partial class TaskDialogCallbackResult
    {

        public string TextBoxErrorMessage { get; set; }
        public bool ResetTimer { get; set; }

        public bool PreventClose { get; set; }

        public bool PreventHyperlinkNavigate { get; set; }
    }

    public partial class TaskDialogNotificationArgs
    {

        public TormeraComponents.TaskDialogs.TaskDialogNotificationType Notification { get; set; }

        public TaskDialogNotificationArgs(TormeraComponents.TaskDialogs.TaskDialogNotificationType notification)
        {
            Notification = notification;
        }

        public TaskDialogNotificationArgs()
        {
        }

        public TaskDialogInterop.IActiveTaskDialog Dialog { get; set; }

        public TaskDialogInterop.TaskDialogOptions Config { get; set; }

        public uint TimerTickCount { get; set; }

        public int ButtonIndex { get; set; }

        public string TextBoxContent { get; set; }

        public bool VerificationFlagChecked { get; set; }

        public string Hyperlink { get; set; }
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
