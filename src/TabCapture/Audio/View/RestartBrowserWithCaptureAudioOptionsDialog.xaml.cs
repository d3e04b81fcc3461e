using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Shared.Browsers;
using Capture;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Audio.View
{
    /// <summary>
    /// Interaction logic for RestartBrowserWithCaptureAudioOptionsDialog.xaml
    /// </summary>
    public partial class RestartBrowserWithCaptureAudioOptionsDialog : WPFDialog
    {
        /// <summary>
        /// Set by OnOk and OnCancel. Cancel is the enum's zero value, so it is also what a new
        /// dialog reports before either runs.
        /// </summary>
        public RestartBrowserWithCaptureAudioOptionsAction ResultAction { get; private set; }

        public RestartBrowserWithCaptureAudioOptionsDialog(string sourceName, CompatibleBrowser browser)
        {
            this.InitializeComponent();

            // XAML bindings in this dialog resolve against the browser's own properties.
            this.DataContext = browser;
            // The title resource takes the browser name first and the source name second.
            this.Title = string.Format(GUIUtils.GetStringResource("CaptureSession_RestartBrowserDialog_Title"), browser.Name, sourceName);
            this.OkContent = string.Format(GUIUtils.GetStringResource("CaptureSession_RestartBrowserDialog_RestartBrowser"), browser.Name);
        }

        protected override void OnOk()
        {
            this.ResultAction = RestartBrowserWithCaptureAudioOptionsAction.Restart;

            base.OnOk();
        }

        protected override void OnCancel()
        {
            this.ResultAction = RestartBrowserWithCaptureAudioOptionsAction.Cancel;

            base.OnCancel();
        }
    }
}
