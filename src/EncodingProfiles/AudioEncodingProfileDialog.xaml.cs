/*
 * A modal dialog that edits the capture encoding profile for a list of source types. A single
 * CaptureEncodingProfileManager, read once from EncodingProfileManagersHolder, is shared by every
 * instance. The constructor prepares that manager for the given sources and key and makes it the
 * DataContext. ShowAndChangeProfile shows the dialog and saves only when it returns true. The
 * static activeWindow records the most recently constructed dialog so that the auto-qualities
 * dialog can use it as its owner.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using TormeraComponents;
using SolneTor;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Логика взаимодействия для AudioEncodingProfileDialog.xaml
    /// </summary>
    public partial class AudioEncodingProfileDialog : WPFDialog
    {
        public AudioEncodingProfileDialog(List<SourceType> coveredSources, string sourceKey = null)
        {
            InitializeComponent();
            // The group is initialized before the manager becomes the DataContext, so bindings
            // first read the prepared group.
            encodingProfileManager.InitEncodingGroup(coveredSources, sourceKey);
            // The callback is static, so it still works after this particular dialog has closed.
            encodingProfileManager.SetAutoConfigDialogAction(OpenEncodingAutoQualitiesDialog);

            // The reference is kept after the dialog closes, which is why
            // OpenEncodingAutoQualitiesDialog checks IsLoaded before using it as the owner.
            activeWindow = this;
            DataContext = encodingProfileManager;
        }

        protected override void OnOk()
        {
            base.OnOk();
        }

        private void WPFDialog_LeftButtonClick(object sender, EventArgs e)
        {
            // Passing false resets the shared manager's settings while the dialog stays open.
            encodingProfileManager.ResetEncodingSettings(false);
        }

        public static void ShowAndChangeProfile(List<SourceType> coveredSources, string sourceKey = null, Window parentWindow = null)
        {
            var dialog = new AudioEncodingProfileDialog(coveredSources, sourceKey)
            {
                Owner = parentWindow?.IsLoaded == true ? parentWindow : Application.Current.MainWindow,
            };

            var result = dialog.ShowDialog();

            // Only a true result saves. On cancel the shared manager keeps any edits without
            // persisting them.
            if (result.Value)
            {
                encodingProfileManager.SaveAndRelease();
            }
        }

        public static void OpenEncodingAutoQualitiesDialog()
        {
            EncodingAutoQualitiesDialog.ShowAutoQualitiesDialog(activeWindow?.IsLoaded ?? false ? activeWindow : Application.Current.MainWindow);
        }

        /// <summary>
        /// A static initializer runs once per type, so all dialogs and ShowAndChangeProfile operate
        /// on the same manager object.
        /// </summary>
        private static CaptureEncodingProfileManager encodingProfileManager = EncodingProfileManagersHolder.Instance.CaptureProfileManager;
        private static Window activeWindow = null;
    }
}
