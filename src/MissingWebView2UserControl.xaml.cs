/*
 * User control whose hyperlink click opens the missing-WebView2 support link through a static
 * TormeraWebBrowser method.
 */
using System.Windows.Controls;
using System.Windows;

namespace CytaRo
{
    public partial class MissingWebView2UserControl : UserControl
    {
        public MissingWebView2UserControl()
        {
            InitializeComponent();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            TormeraWebBrowser.NavigateToMissingWebView2SupportLink();
        }
    }
}
