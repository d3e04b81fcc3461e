using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaktionslogik für LegalWarning_MusicWishes.xaml
    /// </summary>
    public partial class LegalWarning_MusicWishes : WPFWindow
    {
        ICommonConfig commonConfig = null;

        private LegalWarning_MusicWishes(ICommonConfig commonConfig)
        {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;

            this.commonConfig = commonConfig;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // The opt-out is stored only when OK is pressed, so cancelling with the box ticked
            // keeps the warning.
            if (checkBoxDontAskEverAgain.IsChecked.GetValueOrDefault())
            {
                commonConfig.ShowLegalWarning_MusicWishes = false;
            }
            this.DialogResult = true;
        }

        /// <summary>
        /// Returns true without showing anything for non-English languages or after an opt-out;
        /// Cancel or closing the window returns false.
        /// </summary>
        static public bool ShowWarningIfNeccessary(ICommonConfig commonConfig)
        {
            if (LanguageSupport.IsCurrentLanguageEnglish && commonConfig.ShowLegalWarning_MusicWishes)
            {
                var lw_sm = new LegalWarning_MusicWishes(commonConfig);
                return lw_sm.ShowDialog().GetValueOrDefault(false);
            }

            return true;
        }
    }
}
