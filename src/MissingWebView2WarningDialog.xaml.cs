/*
 * Warning dialog, owned by and titled after the main window, that offers a support link, starts
 * the WebView2 setup executable expected in the application folder, and offers a restart. The
 * restart button sets RestartTormera before closing, so the code that showed the dialog reads this
 * property afterwards.
 */
using System.Windows;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class MissingWebView2WarningDialog : WPFDialog
    {
        public MissingWebView2WarningDialog()
        {
            InitializeComponent();

            GUIUtils.SetWindowOwner_MainWnd(this);

            Title = Application.Current.MainWindow.Title;
        }

        /// <summary>
        /// Stays false unless the restart button closed the dialog.
        /// </summary>
        public bool RestartTormera
        {
            get;
            private set;
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            TormeraWebBrowser.NavigateToMissingWebView2SupportLink();
        }

        private void buttonInstallWebView2_Click(object sender, RoutedEventArgs e)
        {
            string preReqFilePath = System.IO.Path.Combine(GlobalUtils.GetAppDir(), @"MicrosoftEdgeWebview2Setup.exe");
            Logger.Instance().WriteLog(LogLevels.Info, "Starting MicrosoftEdgeWebview2Setup.exe");
          
            FilesUtils.openPath(preReqFilePath, false); 
        }

        private void buttonRestartTormera_Click(object sender, RoutedEventArgs e)
        {
            RestartTormera = true;

            Close();
        }
    }
}
