/*
 * Dialog with two hyperlinks that each open their own target address, plus an OK button that only
 * closes the window.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using BelsaTra.RSControls;

namespace CytaRo.TabCapture.Video.View 
{
    public partial class InstallBrowserDialog : WPFWindow
    {
        public InstallBrowserDialog() 
        {
            InitializeComponent();
        }
    
        private void installFirefoxBrowser_Click(Object sender, RoutedEventArgs e) 
        {
            OpenRecommendedSite(sender as Hyperlink);
        }

        private void installChromeBrowser_Click(Object sender, RoutedEventArgs e) 
        {
            OpenRecommendedSite(sender as Hyperlink);
        }

        private void OpenRecommendedSite(Hyperlink hyperlink) 
        {
            // The cast in the click handlers gives null when the sender is not a Hyperlink, and
            // then nothing is opened.
            if (hyperlink != null) 
            {
                try
                {
                    // Any exception from starting the address, including a missing NavigateUri, is
                    // swallowed, so a failed launch leaves the dialog open and unchanged.
                    Process.Start(hyperlink.NavigateUri.ToString());
                    
                }
                catch(Exception)
                {
                  ///ignored
                }
            }
        }
        
        private void okButton_Click(Object sender, RoutedEventArgs e) 
        {
            Close();
        }
    }  
}
