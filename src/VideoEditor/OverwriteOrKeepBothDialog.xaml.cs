/*
 * Modal prompt where the user picks an action by button and, for the keep-both choice, enters a
 * new file name. Each command button's Tag holds an integer that becomes CommandButtonResult; the
 * name box is validated on load and on every edit, which sets ErrorMessage and enables or disables
 * the keep-both button.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.VideoEditor
{
    public partial class OverwriteOrKeepBothDialog: WPFDialog
    {
        /// <summary>
        /// The parsed Tag of the clicked button, or -1 when that Tag is not an integer.
        /// </summary>
        public int CommandButtonResult { get; set; }

        public OverwriteOrKeepBothDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The <see cref="DependencyProperty"/> backing the <see cref="ErrorMessage"/> property.
        /// </summary>
        public static readonly DependencyProperty ErrorMessageProperty =
            DependencyProperty.Register("ErrorMessage", typeof(string), typeof(OverwriteOrKeepBothDialog));

        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }


        /// <summary>
        /// Registered under the name NewName, so XAML bindings use NewName even though this field
        /// is named FileNameProperty.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty =
            DependencyProperty.Register("NewName", typeof(string), typeof(OverwriteOrKeepBothDialog));
        
        public string NewName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        private void SetButtonResult_Click(object sender, RoutedEventArgs e)
        {
            // Clicks from elements without a string Tag are ignored and the dialog stays open.
            if (sender is FrameworkElement fe && fe.Tag is string tag)
            {
                if (int.TryParse(tag, out int r))
                    CommandButtonResult = r;
                else
                    CommandButtonResult = -1;
                DialogResult = true;
                Close();
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is WPFTextBox tb)
            {
                // Selection is queued on the dispatcher rather than done at once, so it runs after
                // the focus event has been handled.
                UIDispatcher.BeginInvoke(() =>
                {
                    tb.SelectAll();
                });
            }
        }

        private void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            ValidateTextBox();
        }

        private void ValidateTextBox()
        {
            string filename = newName_TextBox.Text;
            string errorMessage = null;
            bool isFilenameValid = false;
            // Empty or whitespace-only names are rejected; for example, three spaces trim to an
            // empty string.
            if (string.IsNullOrEmpty(filename) || filename.Trim() == "")
            {
                errorMessage = GUIUtils.GetStringResource("VideoEditor_Save_EmptyFilename");
            }
            else
            {
                isFilenameValid = true;
            }

            btn_KeepBoth.IsEnabled = isFilenameValid;

            ErrorMessage = errorMessage;
        }

        private void root_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once at load so the button state and message match the initial text before any
            // edit.
            ValidateTextBox();
        }
    }
}
