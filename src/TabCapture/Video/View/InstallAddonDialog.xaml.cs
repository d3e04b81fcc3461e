/*
 * Shows a dialog about an add-on and records whether the user chose to continue or cancel. The
 * dialog binds to its own AddonName and AddonUrl by setting itself as DataContext. The OnOk and
 * OnCancel overrides both route through SetResultAction, which stores the choice and closes the
 * dialog. Callers read ResultAction after the dialog closes.
 */
using TormeraComponents.Utils;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Documents;

namespace CytaRo.TabCapture.Video.View
{
    /// <summary>
    /// Interaction logic for InstallAddonDialog.xaml
    /// </summary>
    public partial class InstallAddonDialog : WPFDialog
    {

        public enum InstallAddonDialogCloseAction
        {
            /// <summary>
            /// Cancel is 0, the enum default, so ResultAction reads Cancel if the dialog closes
            /// without OnOk or OnCancel running.
            /// </summary>
            Cancel = 0,
            Continue
        }

        public InstallAddonDialogCloseAction ResultAction { get; private set; }
        public string AddonName { get; private set; }= string.Empty;
        public string AddonUrl { get; private set; } = string.Empty;

        public InstallAddonDialog(string addonName, string addonUrl)
        {
            InitializeComponent();

            // The dialog takes its title from the application's main window.
            Title = Application.Current.MainWindow.Title;
            AddonName = addonName;
            AddonUrl = addonUrl;
            DataContext = this;
        }

        private void installHere_Click(object sender, RoutedEventArgs e)
        {
            // If the sender is not a Hyperlink, null is passed as the URL.
            BrowsingHelper.openUrl((sender as Hyperlink)?.NavigateUri.ToString(), false);
        }

        protected override void OnOk()
        {
            this.SetResultAction(InstallAddonDialogCloseAction.Continue);
        }

        protected override void OnCancel()
        {
            SetResultAction(InstallAddonDialogCloseAction.Cancel);
        }

        private void SetResultAction(InstallAddonDialogCloseAction resultAction)
        {
            ResultAction = resultAction;
            Close();
        }
    }
}
