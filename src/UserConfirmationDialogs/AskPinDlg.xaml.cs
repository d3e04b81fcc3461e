using System.Windows;
using BelsaTra.RSControls;

namespace CytaRo.UserConfirmationDialogs
{
    /// <summary>
    /// Tells that a pinned view or label appears on the home view; the caller stores
    /// DontAskAgain so the hint can be switched off.
    /// </summary>
    public partial class AskPinDlg : WPFWindow
    {
        public AskPinDlg()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
        }

        /// <summary>True when the user ticked "don't show again" before closing.</summary>
        public bool DontAskAgain
        {
            get { return checkBoxDontAskAgain.IsChecked.GetValueOrDefault(); }
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
