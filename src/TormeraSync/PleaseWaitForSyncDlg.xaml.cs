/*
 * Window shown while a sync runs, owned by the application's main window so it stays tied to it.
 */
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TormeraSync
{
    /// <summary>
    /// Interaction logic for PleaseWaitForSyncDlg.xaml
    /// </summary>
    public partial class PleaseWaitForSyncDlg : WPFWindow
    {
        public PleaseWaitForSyncDlg()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
        }
    }
}
