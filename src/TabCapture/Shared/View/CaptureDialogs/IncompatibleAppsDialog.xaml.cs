/*
 * Shows a modal list of incompatible applications and returns the user's choice. The static
 * ShowIncompatibleAppsDialog creates an instance, which builds display items from the given
 * applications, opens over the main window, and on close copies the checkbox state into a static
 * field that is returned alongside the dialog result.
 */
using TormeraComponents.Utils;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace CytaRo.TabCapture.Shared.View.CaptureDialogs;

public partial class IncompatibleAppsDialog : WPFDialog
{
    /// <summary>
    /// Static, so it outlives the instance: written once the dialog closes and read by the static
    /// entry point.
    /// </summary>
    private static bool doNotCheckForThisIncompatibleAppsAgain;
    public IncompatibleAppsDialog()
    {
        InitializeComponent();
    }

    public void ShowIncompatibleApplicationsDialog(bool isVideo, List<IIncompatibleApplication> incompatibleApplications)
    {
        Owner = Application.Current.MainWindow;
        Topmost = true;
        LoadContent(isVideo, incompatibleApplications);
        ShowDialog();
        // ShowDialog blocks until the window closes, so this captures the checkbox as the user
        // left it.
        doNotCheckForThisIncompatibleAppsAgain = doNotShowAnymoreCheckBox.IsChecked.Value;
    }

    private void LoadContent(bool isVideo, List<IIncompatibleApplication> incompatibleApps)
    {
        List<IncompatibleApplication> incompatibleApplicationsFormatted = [];
        foreach (var incompatibleApplication in incompatibleApps)
        {
            // The label fills the resource format with friendly name then process name;
            // criticality uses the video rating when isVideo is true, otherwise the audio rating.
            incompatibleApplicationsFormatted.Add(new()
            {
                Name = string.Format(GUIUtils.GetStringResource("Capture_IncompatibleApps_Item_Format"), incompatibleApplication.FriendlyName, incompatibleApplication.ProcessName),
                IsCritical = isVideo ? incompatibleApplication.VideoRecordingCriticality == IncompatibleAppCriticality.Critical : incompatibleApplication.AudioRecordingCriticality == IncompatibleAppCriticality.Critical
            });
        }
        incompatibleAppsItemsControl.ItemsSource = incompatibleApplicationsFormatted;
    }

    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
        try
        {
            BrowsingHelper.openUrl(e.Uri.AbsoluteUri, true);
        }
        catch (System.Exception ex)
        {
            // Failures opening the link are logged, not rethrown.
            Logger.Instance().WriteLog(LogLevels.Error, "Error in IncompatibleAppsDialog.Hyperlink_RequestNavigate " + ex.Message);
        }
    }

    public static System.Tuple<bool, bool> ShowIncompatibleAppsDialog(bool isVideo, List<IIncompatibleApplication> incompatibleApplications)
    {
        IncompatibleAppsDialog incompatibleAppsDialog = new();
        incompatibleAppsDialog.ShowIncompatibleApplicationsDialog(isVideo, incompatibleApplications);
        // Item1 is the dialog result, Item2 the checkbox, e.g. (true, false) for a true result
        // with the box unchecked.
        return new(incompatibleAppsDialog.DialogResult.Value, doNotCheckForThisIncompatibleAppsAgain);
    }

    public class IncompatibleApplication
    {
        public string Name
        {
            get; set;
        }

        public bool IsCritical
        {
            get; set;
        }
    }
}
