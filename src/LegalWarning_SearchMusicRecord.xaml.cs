/*
 * Shows a modal warning before a music-record search and returns whether the search may go ahead.
 * The private constructor means only ShowWarningIfNeccessary creates it, and only for English with
 * ShowLegalWarning_SearchMusicRecord set; otherwise it returns true. OK with the box ticked
 * switches that flag off for later calls.
 */
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaktionslogik für LegalWarning_SearchMusicRecord.xaml
    /// </summary>
    public partial class LegalWarning_SearchMusicRecord : WPFWindow
    {
        ICommonConfig commonConfig = null;

        private LegalWarning_SearchMusicRecord(ICommonConfig commonConfig)
        {
            this.InitializeComponent();
            // The dialog is owned by the main window, so it stays in front of it while modal.
            this.Owner = Application.Current.MainWindow;

            this.commonConfig = commonConfig;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // A null IsChecked is treated as false, leaving the flag untouched.
            if (checkBoxDontAskEverAgain.IsChecked.GetValueOrDefault())
            {
                commonConfig.ShowLegalWarning_SearchMusicRecord = false;
            }
            this.DialogResult = true;
        }

        static public bool ShowWarningIfNeccessary(ICommonConfig commonConfig)
        {
            if (LanguageSupport.IsCurrentLanguageEnglish && commonConfig.ShowLegalWarning_SearchMusicRecord)
            {
                var lw_sm = new LegalWarning_SearchMusicRecord(commonConfig);
                // A dismissed dialog gives false or null from ShowDialog, and both become false
                // here.
                return lw_sm.ShowDialog().GetValueOrDefault(false);
            }

            return true;
        }
    }
}
