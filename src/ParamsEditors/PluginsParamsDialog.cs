/*
 * Modal dialog that edits the PluginVm passed in as its data context. OK saves the settings, and
 * any close reloads them, dropping unsaved edits.
 */
using ImproveFiles.AI;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;

namespace CytaRo.ParamsEditors
{
    /// <summary>
    /// Interaction logic for PluginsParamsDialog.xaml
    /// </summary>
    public partial class PluginsParamsDialog : WPFDialog
    {
        public PluginVm ViewModel => (PluginVm)DataContext;

        private PluginsParamsDialog()
        {
            InitializeComponent();
        }

        protected override void OnOk()
        {
            ViewModel.SaveSettings();

            base.OnOk();
        }

        protected override void OnClosed(EventArgs e)
        {
            // If the install-packages command has reached Completed, it is executed again as the
            // dialog closes. The command must be an InstallPackagesCommand, or the cast throws.
            if (((InstallPackagesCommand)ViewModel.InstallPackagesCommand).State == InstallPackagesCommand.ExecutionState.Completed)
                ((InstallPackagesCommand)ViewModel.InstallPackagesCommand).Execute(null);

            ViewModel.ReloadSettings();
            base.OnClosed(e);
        }

        public static void OpenDialog(PluginVm dataContext, Window? parentWindow = null)
        {
            // Falls back to the main window when no parent is given or the parent has not loaded
            // yet.
            PluginsParamsDialog dlg = new PluginsParamsDialog()
            {
                Owner = (parentWindow == null || parentWindow.IsLoaded == false) ? Application.Current.MainWindow : parentWindow,
                DataContext = dataContext,
            };
            dlg.ShowDialog();
        }
    }
}
