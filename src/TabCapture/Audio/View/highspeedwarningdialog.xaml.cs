/*
 * A modal warning dialog for a high recording speed, offering Proceed, Reset or Cancel. The
 * initialChange flag picks between the "First" and "Further" plugin text keys for the message, the
 * link text and the link URL. It also decides whether the Reset button is shown. ResultAction
 * defaults to Cancel. The two buttons and the OnCancel override each store an action and then
 * close. The caller reads ResultAction after ShowWarningDialog returns from the blocking
 * ShowDialog.
 */
using TormeraComponents.Utils;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Navigation;

namespace CytaRo.TabCapture.Audio.View
{
    /// <summary>
    /// Interaction logic for HighSpeedWarningDialog.xaml
    /// </summary>
    public partial class HighSpeedWarningDialog : WPFDialog
    {
        #region Public Types

        public enum HighSpeedWarningDialogAction { Proceed, Reset, Cancel };

        #endregion Public Types

        #region Public Properties

        public HighSpeedWarningDialogAction ResultAction { get; private set; } = HighSpeedWarningDialogAction.Cancel;

        #endregion Public Properties

        #region Public Constructors

        public HighSpeedWarningDialog()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Private Methods

        public void ShowWarningDialog(ILocalPlayerPluginManaged localPlugin, bool initialChange, Window owner = null)
        {
            // An owner that is null or not loaded falls back to the application's main window.
            Owner = (owner != null && owner.IsLoaded) ? owner : Application.Current.MainWindow;
            Topmost = true;

            LoadContent(localPlugin, initialChange);

            ShowDialog();
        }

        private void LoadContent(ILocalPlayerPluginManaged localPlugin, bool initialChange)
        {
            // All three texts use the same flag. Passing true selects every "First" key, and false
            // selects every "Further" key.
            string messageString = localPlugin.GetDialogText(initialChange ?
                                                            EnumPluginTextKey.HighRecordingSpeed_Warning_Message_Key_First :
                                                            EnumPluginTextKey.HighRecordingSpeed_Warning_Message_Key_Further,
                                                            LanguageSupport.CurrentLanguage);

            string hyperlinkTextString = localPlugin.GetDialogText(initialChange ?
                                                                   EnumPluginTextKey.HighRecordingSpeed_Warning_Hyperlink_Text_Key_First :
                                                                   EnumPluginTextKey.HighRecordingSpeed_Warning_Hyperlink_Text_Key_Further,
                                                                   LanguageSupport.CurrentLanguage);

            string hyperlinkUrlString = localPlugin.GetDialogText(initialChange ?
                                                                  EnumPluginTextKey.HighRecordingSpeed_Warning_Hyperlink_Url_Key_First :
                                                                  EnumPluginTextKey.HighRecordingSpeed_Warning_Hyperlink_Url_Key_Further,
                                                                  LanguageSupport.CurrentLanguage);

            // Reset is offered only on the initial change. On later changes it is collapsed, so
            // only Proceed or Cancel remain.
            resetOptionButton.Visibility = initialChange ? Visibility.Visible : Visibility.Collapsed;
            // The message is set before the try block, so it still shows if the hyperlink setup
            // fails.
            messageTextBlock.Text = messageString;

            // new Uri throws on a null or malformed URL. The empty catch then skips the link text
            // as well, and the dialog still opens with its message.
            try
            {
                hyperlink.NavigateUri = new Uri(hyperlinkUrlString);
                hyperlinkTextBlock.Text = hyperlinkTextString;
            }
            catch
            {
            }
        }

        private void proceedOptionButton_Click(object sender, RoutedEventArgs e)
        {
            SetResultState(HighSpeedWarningDialogAction.Proceed);
        }

        private void resetOptionButton_Click(object sender, RoutedEventArgs e)
        {
            SetResultState(HighSpeedWarningDialogAction.Reset);
        }

        /// <summary>
        /// Routes the base dialog's cancel path into the same store-then-close step as the buttons.
        /// </summary>
        protected override void OnCancel()
        {
            SetResultState(HighSpeedWarningDialogAction.Cancel);
        }

        void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the absolute URI through BrowsingHelper. Setting Handled stops WPF's own
            // navigation from running as well.
            BrowsingHelper.openUrl(e.Uri.AbsoluteUri, false);
            e.Handled = true;
        }

        /// <summary>
        /// Storing before Close means ResultAction is final by the time ShowDialog returns.
        /// </summary>
        private void SetResultState(HighSpeedWarningDialogAction resultAction)
        {
            ResultAction = resultAction;
            this.Close();
        }

        #endregion Private Methods
    }
}
