/*
 * Modal dialog that asks for a password for a given user and returns it to the caller.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TormeraLogin
{
    /// <summary>
    /// Interaction logic for AskPassword.xaml
    /// </summary>
    public partial class AskPassword : WPFWindow
    {
        /// <summary>
        /// Shows the dialog modally over parentWindow; returns the entered password only when OK
        /// set DialogResult to true, otherwise null.
        /// </summary>
        public static string askPassword(String username, Window parentWindow)
        {
            AskPassword askPasswordWindow = new AskPassword(username);
            askPasswordWindow.Owner = parentWindow;
            if (askPasswordWindow.ShowDialog() == true)
            {
                return askPasswordWindow.GetPassword();
            }
            return null;
        }

        public AskPassword(String username)
        {
            InitializeComponent();
            // The XAML text of the prompt serves as a format string whose {0} receives the
            // username.
            this.EnterPasswordTextBlock.Text = String.Format(this.EnterPasswordTextBlock.Text, username);
        }

        public string GetPassword()
        {
            return this.PasswordTextBox.Password;
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and ends ShowDialog.
            this.DialogResult = true;
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
