/*
 * A modal warning window with three choices, shown for a drag-and-drop. Its title and message come
 * from the plugin's localized texts. The background-mode button label is a format resource filled
 * with the plugin's name. ResultAction starts as Cancel, and each button stores its action and
 * closes the window. Closing the window any other way leaves Cancel in place. ShowWarningDialog
 * blocks in ShowDialog, so the caller reads ResultAction after it returns.
 */
using TormeraComponents.Utils;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.TabCapture.Audio.View
{
    /// <summary>
    /// Interaction logic for DragAndDropWarningDialog.xaml
    /// </summary>
    public partial class DragAndDropWarningDialog : WPFWindow
    {
        #region Public Types

        public enum DragAndDropWarningDialogAction { ContinueAnyway, SelectBackgroundMode, Cancel };

        #endregion Public Types

        #region Public Properties

        public DragAndDropWarningDialogAction ResultAction { get; private set; } = DragAndDropWarningDialogAction.Cancel;

        #endregion Public Properties

        #region Public Constructors

        public DragAndDropWarningDialog()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Private Methods

        public void ShowWarningDialog(ILocalPlayerPluginManaged localPlugin, Window owner = null)
        {
            // An owner that is null or not yet loaded is replaced by the application's main
            // window, so the dialog always has an owner.
            Owner = (owner != null && owner.IsLoaded) ? owner : Application.Current.MainWindow;
            Topmost = true;

            LoadContent(localPlugin);

            // Content is loaded before ShowDialog, because ShowDialog blocks until a button or the
            // window closes.
            ShowDialog();
        }

        private void LoadContent(ILocalPlayerPluginManaged localPlugin)
        {
            Title = localPlugin.GetDialogText(EnumPluginTextKey.DragAndDrop_Warning_Title_Key, LanguageSupport.CurrentLanguage);
            messageTextBlock.Text = localPlugin.GetDialogText(EnumPluginTextKey.DragAndDrop_Warning_Message_Key, LanguageSupport.CurrentLanguage);
            backgroundRecordingOptionButton.Content = string.Format(GUIUtils.GetStringResource("CaptureAudio_DragAndDropWarningDialog_SelectPlayAndRecordMode_Format"),
                                                                    localPlugin.PluginName);
        }

        private void continueAnywayOptionButton_Click(object sender, RoutedEventArgs e)
        {
            SetResultState(DragAndDropWarningDialogAction.ContinueAnyway);
        }

        private void backgroundRecordingOptionButton_Click(object sender, RoutedEventArgs e)
        {
            SetResultState(DragAndDropWarningDialogAction.SelectBackgroundMode);
        }

        private void cancelOptionButton_Click(object sender, RoutedEventArgs e)
        {
            SetResultState(DragAndDropWarningDialogAction.Cancel);
        }

        /// <summary>
        /// The action is stored before Close, so it is already set when ShowDialog returns to the
        /// caller.
        /// </summary>
        private void SetResultState(DragAndDropWarningDialogAction resultAction)
        {
            ResultAction = resultAction;
            this.Close();
        }

        #endregion Private Methods
    }
}
