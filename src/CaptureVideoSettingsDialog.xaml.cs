/*
 * Shows a modal settings window for the advertisement-related video capture options. Execute
 * copies two values from the capture video config into a view model and binds the dialog to it. It
 * writes them back to the config only when the dialog returns true, which okButton_Click sets, so
 * closing the window any other way leaves the config untouched.
 */
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;
using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CaptureVideoSettingsDialog.xaml
    /// </summary>
    public partial class CaptureVideoSettingsDialog : WPFWindow
    {
        /// <summary>
        /// Executes the settings dialog and applies settings to RSConfig on "Ok"-Click.
        /// </summary>
        public static void Execute()
        {
            // Get config
            ICaptureVideoConfig config = RSConfigWrapper.Instance.getCaptureVideoConfig();

            // Setup view model
            CaptureVideoSettingsViewModel viewModel = new CaptureVideoSettingsViewModel();
            viewModel.VideoCaptureAdvertisementMaxDuration = config.VideoCaptureAdvertisementMaxDuration;
            viewModel.AvoidAutoRecordVideoCaptureAdvertisements = config.AvoidAutoRecordVideoCaptureAdvertisements;


            // Setup and show dialog
            CaptureVideoSettingsDialog dialog = new CaptureVideoSettingsDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DataContext = viewModel;
            // ShowDialog blocks until the window closes, and any edits are held only in the view
            // model until then, so cancelled changes are simply dropped.
            bool? res = dialog.ShowDialog();

            // Apply new config
            if (res.HasValue && (res.Value == true))
            {
                config.VideoCaptureAdvertisementMaxDuration = viewModel.VideoCaptureAdvertisementMaxDuration;
                config.AvoidAutoRecordVideoCaptureAdvertisements = viewModel.AvoidAutoRecordVideoCaptureAdvertisements;
            }
        }

        public CaptureVideoSettingsDialog()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window also closes it.
            this.DialogResult = true;
        }
    }
}
