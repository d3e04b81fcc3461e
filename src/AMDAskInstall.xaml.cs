/*
 * Code-behind for a dialog window. The install button closes the dialog with a true result. The
 * details hyperlink opens its NavigateUri through Process.Start, and a failure is logged instead
 * of thrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class AMDAskInstall : TormeraIconWindow
    {
        public AMDAskInstall()
        {
            this.InitializeComponent();
        }

        private void btnInstallAMD_Click(object sender, RoutedEventArgs e)
        {
            // When the window was shown with ShowDialog, setting DialogResult closes it, and
            // ShowDialog returns true.
            this.DialogResult = true;
        }

        private void hyperlinkDetails_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink != null)
            {
                try
                {
                    System.Diagnostics.Process.Start(hyperlink.NavigateUri.ToString());
                }
                catch (Exception exception)
                {
                    Logger.Instance().WriteLog(LogLevels.Error, "Error in AMDAskInstall.hyperlinkDetails_Click (Process.Start " + hyperlink.NavigateUri.ToString() + "): " + exception.Message);
                }
            }
        }
    }
}
