/*
 * Clears all stored WebView2 browser data once the user confirms. OK disables itself and adds a
 * 1x1 browser to the grid. When that browser finishes initializing, its handler clears the data
 * and the checked-host list, or shows an error message if initialization failed, and closes the
 * dialog either way.
 */
using TormeraComponents.TaskDialogs;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;

namespace CytaRo
{
    public partial class DeleteWebView2CookiesDialog : WPFDialog
    {
        private InformationWebBrowser informationWebBrowser;

        public DeleteWebView2CookiesDialog()
        {
            InitializeComponent();
        }

        public void ShowDeleteCookiesDialog()
        {
            this.Owner = Application.Current.MainWindow;
            this.Topmost = true;
            this.ShowDialog();
        }

        /// <summary>
        /// Disabling OK first keeps a repeated click from creating a second browser while the first
        /// is still initializing.
        /// </summary>
        protected override void OnOk()
        {
            this.IsOkButtonEnabled = false;

            CreateWebView2();
        }

        private void CreateWebView2()
        {
            informationWebBrowser = new InformationWebBrowser();
            informationWebBrowser.InitializationCompleted += OnBrowserInitializationCompleted;
            
            // At 1x1 pixel in the bottom-left corner, the browser stays in the layout without
            // visibly taking space.
            informationWebBrowser.Width = 1;
            informationWebBrowser.Height = 1;
            informationWebBrowser.HorizontalAlignment = HorizontalAlignment.Left;
            informationWebBrowser.VerticalAlignment = VerticalAlignment.Bottom;
            
            this.mainGrid.Children.Add(informationWebBrowser);
        }

        private void OnBrowserInitializationCompleted(object sender, EventArgs e)
        {
            // Unsubscribing first makes the handler run only once.
            informationWebBrowser.InitializationCompleted -= OnBrowserInitializationCompleted;

            if (informationWebBrowser.InitializationState == WebBrowserInitializationState.Completed)
            {
                informationWebBrowser.ClearAllBrowserData();
                
                LoginHelper.CleanCheckedHosts();
            }
            else
            {
                TaskDialog.ShowMessage(GUIUtils.GetStringResource("WebView2_CannotCreateBrowser"), null);
            }
            
            this.Close();
        }

        public static void ShowDeleteWebView2CookiesDialog()
        {
            var dialog = new DeleteWebView2CookiesDialog();
            dialog.ShowDeleteCookiesDialog();
        }
    }
}
