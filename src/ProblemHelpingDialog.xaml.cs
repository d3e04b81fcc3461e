/*
 * Window code for a problem help dialog, owned by the application's main window and bound to a
 * ProblemHelpingDialogDataModel. Each of its three actions logs a user-data incident with the item
 * id and session id before doing its work.
 */
using TormeraComponents;
using BelsaTra.RSControls;
using System.Windows;
using Capture;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for ProblemHelpingDialog.xaml
    /// </summary>
    public partial class ProblemHelpingDialog : WPFWindow
    {
        private ProblemHelpingDialogDataModel dataModel = null;

        public ProblemHelpingDialog(ProblemHelpingDialogDataModel dialogDataModel)
        {
            Owner = Application.Current.MainWindow;

            dataModel = dialogDataModel;

            // The data model is stored before the XAML loads, and DataContext is set only
            // afterwards.
            InitializeComponent();
            DataContext = dataModel;
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            // When the window was opened with ShowDialog, setting DialogResult closes it and
            // returns false to the caller.
            DialogResult = false;
        }

        private void OpenHelpBtn_Click(object sender, RoutedEventArgs e)
        {
            UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.ACTION_PROBLEM_HELP, dataModel.ItemId, dataModel.SessionId);

            string helpSection = null;
            // A performance issue selects the failure help section; otherwise the tips section is
            // used, and a null model passes a null section.
            if (dataModel != null)
            {
                if (dataModel.IsPerformanceIssue)
                    helpSection = dataModel.HelpSection_Failed;
                else
                    helpSection = dataModel.HelpSection_TipsAndTricks;
            }
            Help.helpInvoker.InvokeHelp(helpSection);
        }

        private void OpenOptionsBtn_Click(object sender, RoutedEventArgs e)
        {
            UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.ACTION_PROBLEM_SETTINGS, dataModel.ItemId, dataModel.SessionId);

            // This window closes first, then the options dialog opens on the media options page.
            Close();
            TormeraOptionsDialogHelper.openOptionsDialog(EOptionsPages.MediaOptions);
        }

        private void giveFeedbackHyperlink_Click(object sender, RoutedEventArgs e)
        {
            UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.ACTION_PROBLEM_FEEDBACK, dataModel.ItemId, dataModel.SessionId);

            // FeedbackAction can be null, as in the design-mode model, and then the click only
            // logs the incident.
            if (dataModel.FeedbackAction != null)
            {
                dataModel.FeedbackAction();
            }
        }
    }
}
