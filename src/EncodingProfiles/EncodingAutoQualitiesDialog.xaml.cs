/*
 * A modal dialog for the capture manager's automatic quality settings, with that manager as its
 * DataContext. ShowAutoQualitiesDialog chooses the owner window and shows the dialog. It then
 * calls SaveSelectedSettings on the auto-qualities manager when the result is true, and
 * Reload(true) otherwise. The left button runs the manager's ChangeViewModeCommand. The manager is
 * read from EncodingProfileManagersHolder on each call rather than stored.
 */
using System;
using System.Windows;
using TormeraComponents;
using SolneTor;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Логика взаимодействия для EncodingAutoQualitiesDialog.xaml
    /// </summary>
    public partial class EncodingAutoQualitiesDialog : WPFDialog
    {
        public EncodingAutoQualitiesDialog()
        {
            InitializeComponent();

            DataContext = EncodingProfileManagersHolder.Instance.CaptureProfileManager;
        }

        private static EncodingAutoQualitiesManager GetAutoQualitiesManager()
        {
            return EncodingProfileManagersHolder.Instance.CaptureProfileManager.AutoQualitiesManager;
        }

        public static void ShowAutoQualitiesDialog(Window parentWindow = null)
        {
            var autoQualitiesDialog = new EncodingAutoQualitiesDialog()
            {
                Owner = parentWindow?.IsLoaded == true ? parentWindow : Application.Current.MainWindow,
            };

            var result = autoQualitiesDialog.ShowDialog();

            // The manager is fetched after the dialog closes, and the same instance the
            // DataContext exposed is then committed or reloaded.
            var autoQualitiesManager = GetAutoQualitiesManager();
            if (result.Value)
            {
                autoQualitiesManager.SaveSelectedSettings();
            }
            else
            {
                autoQualitiesManager.Reload(true);
            }
        }

        private void WPFDialog_LeftButtonClick(object sender, EventArgs e)
        {
            // Passing null means the command takes no parameter here.
            GetAutoQualitiesManager().ChangeViewModeCommand.Execute(null);
        }
    }
}
