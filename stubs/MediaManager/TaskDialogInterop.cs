// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TaskDialogInterop
{
    public partial interface IActiveTaskDialog
    {

        bool ClickCommonButton(int arg1);

        bool SetMarqueeProgressBar(bool arg1);

        void SetProgressBarMarquee(bool arg1, int arg2);

        void SetCustomButtonEnabledState(int arg1, bool arg2);
        bool ClickCustomButton(int arg1);

        void UpdateFooterIcon(TaskDialogIcon icon);

        void UpdateFooterIcon(object icon);

        void UpdateMainIcon(TaskDialogIcon icon);

        void UpdateMainIcon(object icon);

        bool SetSecondaryInstruction(string secondaryInstruction);

        bool SetMainInstruction(string mainInstruction);

        bool SetFooter(string footer);

        bool SelectTextBox();

        bool FocusTextBox();

        bool SetTextBoxButtonContent(object newContent);

        bool SetTextBoxContent(string newText);

        bool SetContent(string content);

        bool SetWindowTitle(string title);

        int SetProgressBarPosition(int newPosition);

        bool SetProgressBarRange(short minRange, short maxRange);

        bool SetProgressBarState(BelsaTra.Utils.ProgressBarState newState);

        void SetRadioButtonEnabledState(int index, bool enabled);

        void SetTextBoxButtonEnabledState(bool enabled);

        void SetCustomButtonHighlightState(int index, bool highlighted);

        void SetCommonButtonEnabledState(int index, bool enabled);

        void SetCommandButtonEnabledState(int index, bool enabled);

        void ClickVerification(bool checkedState, bool setKeyboardFocusToCheckBox);

        bool ClickRadioButton(int index);

        bool ClickCommandButton(int index);
    }

    public partial class TaskDialog
    {

        /// <summary>Shown by the program's own task dialog, as every task dialog is.</summary>
        public static TaskDialogInterop.TaskDialogResult Show(TaskDialogInterop.TaskDialogOptions opts)
        {
            return TormeraComponents.TaskDialogs.TaskDialog.Show(opts);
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

        /// <summary>
        /// Gives null for every input in this stub, whereas TaskDialogInterop works out the index
        /// that the given result's button has within the chosen set of common buttons.
        /// </summary>
        public static int? GetButtonIndexForCommonButton(object commonButtons, TaskDialogInterop.TaskDialogSimpleResult no)
        {
            return default;
        }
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

    public enum TaskDialogCommonButtons
    {
        None,
        YesNoCancel,
        Ok,
        OKCancel,
        YesNo,
        Close,
        Cancel,
        Yes,
        RetryCancel,
        Buy_Full_version,
        CloseAndCancel,
        OK = Ok,
        OkCancel = OKCancel,
    }

    public partial struct TaskDialogOptions
    {
        public System.Windows.Window Owner { get; set; }


        /// <summary>
        /// The program's files hand in callbacks of two forms: the Vista form
        /// (dialog, args, callbackData) => bool and the WPF dialog's form args => result.
        /// TaskDialogCallbackExtensions.Invoke calls either.
        /// </summary>
        public System.Delegate Callback { get; set; }

        public string[] CustomButtons { get; set; }

        public string VerificationText { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string MainInstruction { get; set; }

        public string SecondaryInstruction { get; set; }

        public bool AllowDialogCancellation { get; set; }

        /// <summary>The options every dialog starts from: a value, so each caller changes its own copy.</summary>
        public static TaskDialogInterop.TaskDialogOptions Default;

        public TaskDialogIcon MainIcon { get; set; }

        public int? DefaultButtonIndex { get; set; }

        public string FooterText { get; set; }

        public bool ShowProgressBar { get; set; }

        public string[] CommandButtons { get; set; }

        public TaskDialogInterop.TaskDialogCommonButtons CommonButtons { get; set; }

        public bool EnableCallbackTimer { get; set; }

        public TaskDialogIcon FooterIcon { get; set; }

        public int? DefaultRadioButtonIndex { get; set; }

        public string TextBoxContent { get; set; }

        public bool? VerificationByDefault { get; set; }

        public string[] RadioButtons { get; set; }

        public object CustomFooterIcon { get; set; }

        public object CustomMainIcon { get; set; }

        public int MaxWidth { get; set; }

        public int MinHeight { get; set; }

        public int MinWidth { get; set; }
    }

    public partial class TaskDialogResult
    {

        public int? CustomButtonResult { get; set; }
        public bool? VerificationChecked { get; set; }

        public TaskDialogInterop.TaskDialogSimpleResult Result { get; set; }

        public int? CommandButtonResult { get; set; }

        public string TextBoxResult { get; set; }

        public int RadioButtonResult { get; set; }
    }

    public enum TaskDialogSimpleResult
    {
        Ok,
        OK = Ok,
        No,
        Yes,
        CommandButtonClicked,
        CustomButtonClicked,
        Close,
        Retry,
        Cancel,
    }

    public partial class VistaTaskDialogIcon
    {

        public static TaskDialogIcon Error { get; } = TaskDialogIcon.Error;
        public static TaskDialogIcon Warning { get; } = TaskDialogIcon.Warning;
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


    public partial class CustomButtonResult
    {
    }



}
