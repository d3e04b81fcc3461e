/*
 * Confirmation dialog owned by the application's main window; its Purchase and Cancel buttons
 * close it, returning true or false through DialogResult to the ShowDialog caller.
 */
using System.Windows;
using System.Windows.Controls;
using BelsaTra;
using BelsaTra.RSControls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for AmazonBuyDlg.xaml
    /// </summary>
    public partial class AmazonBuyDlg : TormeraIconWindow
    {
        public AmazonBuyDlg()
        {
            this.Owner = System.Windows.Application.Current.MainWindow;
            InitializeComponent();
        }

        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult also closes the window.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
