/*
 * A modal dialog asks for a name. The static helper creates the window, sets the main window as
 * its owner, shows it, and returns the trimmed text on OK or an empty string otherwise. The OK
 * button is enabled only while the box holds a non-whitespace character.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using BelsaTra.BaseServices;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class AskWishlistName : BelsaTra.RSControls.WPFWindow
    {
        public static string getNewWishlistName(string dialogTitle)
        {
            AskWishlistName root = new AskWishlistName();
            root.Owner = Application.Current.MainWindow;
            root.Title = dialogTitle;
            // ShowDialog gives null or false when the window closes without OK, and both lead to
            // the empty-string result.
            bool validDialogResult = root.ShowDialog() ?? false;

            if (validDialogResult)
            {
                return root.getText();
            }

            return System.String.Empty;
        }

        public AskWishlistName()
        {
            this.InitializeComponent();
        }

        public string getText()
        {
            return wishlistNameTextBox.Text.Trim();
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void wishlistNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            buttonOk.IsEnabled = !System.String.IsNullOrWhiteSpace(wishlistNameTextBox.Text);
        }
    }
}
