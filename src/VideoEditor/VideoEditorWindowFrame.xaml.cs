/*
 * Hosts the video editor inside the main window and routes its window buttons, leaving and
 * applying through a shared VideoEditorBusinessLogic. ShowVideEditor swaps the main window's
 * primary frame for a secondary one holding a new instance, and CloseVideoEditor reverses the
 * swap. Exiting or going back first asks for confirmation when there are changes to apply, then
 * finishes the logic as Cancelled. Applying asks whether to overwrite or keep both files and
 * finishes with the matching result.
 */
using TaskDialogInterop;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;
using BelsaTra.Utils;

namespace CytaRo.VideoEditor
{
    public partial class VideoEditorWindowFrame : UserControl
    {
        /// <summary>
        /// Set by ShowVideEditor and cleared by CloseVideoEditor; it holds the one frame currently
        /// placed in the secondary panel.
        /// </summary>
        static VideoEditorWindowFrame runningInstance;
        public VideoEditorWindowFrame(VideoEditorBusinessLogic businessLogic)
        {
            InitializeComponent();
            VideoEditor.BusinessLogic = businessLogic;
            DataContext = businessLogic.Vm;
        }

        /// <summary>
        /// Null when the control is not inside a MainWnd, which is why the window button handlers
        /// call through it with ?. operators.
        /// </summary>
        public MainWnd MainWnd => Window.GetWindow(this) as MainWnd;
        public VideoEditorVm Vm => DataContext as VideoEditorVm;

        private void buttonExit_Click(object sender, RoutedEventArgs e)
        {
            if (AskToCloseVideoEditor()) {
                VideoEditor.BusinessLogic.Finish(VideoEditorBusinessLogic.Results.Cancelled);
                MainWnd?.buttonExit_Click(sender, e);
            }
        }

        private void buttonMaximize_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.buttonMaximize_Click(sender, e);
        }

        private void buttonMinimize_Click(object sender, RoutedEventArgs e)
        {
            MainWnd?.buttonMinimize_Click(sender, e);
        }

        private void back_Click(object sender, RoutedEventArgs e)
        {
            // Back closes the frame before finishing, so the main view is restored first; exit
            // instead finishes and then forwards to the main window's handler.
            if (AskToCloseVideoEditor()) {
                CloseVideoEditor();
                VideoEditor.BusinessLogic.Finish(VideoEditorBusinessLogic.Results.Cancelled);    
            }
        }

        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            TaskDialogOptions dialogOptions = new TaskDialogOptions() {
                Title = MainWndStatus.Instance.AppNameForGui,
                CommandButtons = new string[] {
                        GUIUtils.GetStringResource("VideoEditor_Apply_OverwriteCurrentFile"),
                        GUIUtils.GetStringResource("VideoEditor_Apply_KeepBothFiles"),
                },
                CommonButtons = TaskDialogCommonButtons.CloseAndCancel,
                MainInstruction = GUIUtils.GetStringResource("VideoEditor_Apply_MainInstruction")
            };
            var dialogResult = TaskDialog.Show(dialogOptions);
            // Any result but Cancel or Close finishes the edit: command button 0 overwrites, and any
            // other index keeps both files.
            if (dialogResult.Result != TaskDialogSimpleResult.Cancel && dialogResult.Result != TaskDialogSimpleResult.Close) {
                VideoEditor.MediaPlayer.Source = null; // first release the single video file
                VideoEditor.BusinessLogic.Finish(dialogResult.CommandButtonResult == 0 ? VideoEditorBusinessLogic.Results.OverwriteCurrentTrack : VideoEditorBusinessLogic.Results.KeepBothTracks);
            }
        }

        private bool AskToCloseVideoEditor()
        {
            // With nothing to apply there is nothing to lose, so leaving proceeds without showing
            // a dialog.
            if (!Vm.CanApply) {
                return true;
            }
            TaskDialogOptions dialogOptions = new TaskDialogOptions() {
                Title = MainWndStatus.Instance.AppNameForGui,
                CommonButtons = TaskDialogCommonButtons.Close,
                AllowDialogCancellation = true,
                MainIcon = TaskDialogIcon.Warning,
                MainInstruction = GUIUtils.GetStringResource("VideoEditor_CloseVideoEditorWarning")
            };
            // Cancellation is allowed, so dismissing the dialog gives a result other than Close
            // and keeps the editor open.
            return TaskDialog.Show(dialogOptions).Result == TaskDialogSimpleResult.Close;
        }

        public static void ShowVideEditor(VideoEditorBusinessLogic businessLogic)
        {
            runningInstance = new VideoEditorWindowFrame(businessLogic);
            // Assumes the application's main window is a MainWnd; otherwise the cast yields null
            // and the next line throws.
            MainWnd parentWnd = Application.Current.MainWindow as MainWnd;
            parentWnd.mainFrameAndTopBar.Visibility = Visibility.Collapsed;
            parentWnd.secondaryFrameAndTopBar.Visibility = Visibility.Visible;
            parentWnd.secondaryFrameAndTopBar.Children.Add(runningInstance);
        }

        public static void CloseVideoEditor()
        {
            MainWnd parentWnd = Application.Current.MainWindow as MainWnd;
            parentWnd.mainFrameAndTopBar.Visibility = Visibility.Visible;
            parentWnd.secondaryFrameAndTopBar.Visibility = Visibility.Collapsed;
            // Clears every child of the secondary panel, not only this frame.
            parentWnd.secondaryFrameAndTopBar.Children.Clear();
            runningInstance = null;
        }
    }
}
