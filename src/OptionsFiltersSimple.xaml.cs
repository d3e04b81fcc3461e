/*
 * Shows three simple filter strengths and an avoid-artists checkbox, and writes the choice
 * straight into the shared filter configuration object. On construction it fills the controls from
 * the config, or from a checkbox value forced by the caller, then writes them back at once, so the
 * config changes even if the dialog is later cancelled. Each save also has the helper derive the
 * advanced settings from the simple ones. The kernel opens the advanced or negative-filter
 * dialogs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;


using ManagedInterfaces;
using BelsaTra.Utils;

using Microsoft.Win32;

using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for OptionsFiltersSimple.xaml
    /// </summary>
    public partial class OptionsFiltersSimple : Window
    {
        IFilterOptionsCfg filterConfig = null;
        ITormeraKernel kernel = null;
        /// <summary>
        /// When set, this overrides the stored avoid-artists flag for the checkbox; null means the
        /// config value is used.
        /// </summary>
        bool? forcedNegativeFilterCheboxValue = null;

        OptionsFiltersHelper helper = null;

        public OptionsFiltersSimple(IFilterOptionsCfg filterConfig, ITormeraKernel kernel, bool? forcedNegativeFilterCheboxValue)
        {
            this.filterConfig = filterConfig;
            this.kernel = kernel;
            this.forcedNegativeFilterCheboxValue = forcedNegativeFilterCheboxValue;

            // The helper wraps the same config object, so it sees the values SaveToConfig writes.
            helper = new OptionsFiltersHelper(filterConfig);

            InitializeComponent();


            // Failing to set the icon is ignored, and the window still opens.
            try
            {
                GUIUtils.SetMainIconToWindow((Window)this);
            }
            catch (Exception) { }

            // This has to follow InitializeComponent because it reads and sets the XAML controls.
            LoadFromConfig();
        }

        private void LoadFromConfig()
        {
            if (forcedNegativeFilterCheboxValue.HasValue)
            {
                chkNegativeFilter.IsChecked = forcedNegativeFilterCheboxValue.Value;
            }
            else
            {
                chkNegativeFilter.IsChecked = filterConfig.IsFilterToAvoidArtists;
            }

            // Any mode other than UltraFilter or NoFilter, including unknown values, falls to
            // medium. Each branch saves, so a forced checkbox value of true is written into
            // IsFilterToAvoidArtists here.
            switch (filterConfig.CurrentSimpleMode)
            {
                case eFilterSimpleModes.eFilterSimpleModes_UltraFilter:
                    {
                        rbNoFilter.IsChecked = false;
                        rbMediumFilter.IsChecked = false;
                        rbHardFilter.IsChecked = true;
                        SaveToConfig();
                    }
                    break;
                case eFilterSimpleModes.eFilterSimpleModes_NoFilter:
                    {
                        rbHardFilter.IsChecked = false;
                        rbMediumFilter.IsChecked = false;
                        rbNoFilter.IsChecked = true;
                        SaveToConfig();
                    }
                    break;
                case eFilterSimpleModes.eFilterSimpleModes_MediumFilter:
                default:
                    {
                        rbNoFilter.IsChecked = false;
                        rbHardFilter.IsChecked = false;
                        rbMediumFilter.IsChecked = true;
                        SaveToConfig();
                    }
                    break;
            }


        }

        private void SaveToConfig()
        {
            // If more than one radio button is checked, hard wins over none, and medium is the
            // fallback when neither is checked.
            if (rbHardFilter.IsChecked ?? false)
            {
                filterConfig.CurrentSimpleMode = eFilterSimpleModes.eFilterSimpleModes_UltraFilter;
            }
            else if (rbNoFilter.IsChecked ?? false)
            {
                filterConfig.CurrentSimpleMode = eFilterSimpleModes.eFilterSimpleModes_NoFilter;
            }
            else
            {
                filterConfig.CurrentSimpleMode = eFilterSimpleModes.eFilterSimpleModes_MediumFilter;
            }


            // An indeterminate (null) checkbox leaves the stored flag unchanged.
            if (chkNegativeFilter.IsChecked.HasValue)
            {
                filterConfig.IsFilterToAvoidArtists = chkNegativeFilter.IsChecked.Value;
            }

            helper.UpdateAdvancedSettingsBySimpleSettings();
        }


        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // If saving throws, DialogResult stays unset and the window remains open.
            try
            {
                SaveToConfig();
                DialogResult = true;
            }
            catch (Exception)
            {
            }
        }

        private void buttonSwitchSettings_Click(object sender, RoutedEventArgs e)
        {
            SaveToConfig();

            // Queued on the UI dispatcher, so the advanced dialog opens only after this handler
            // has returned.
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                kernel.ShowFilterSettingsAdvancedDialog(true, chkNegativeFilter.IsChecked.Value);           
            }));

            // Closes this window with a false result, although the settings were already written
            // above.
            buttonCancel_Click(sender, e);
        }

        private void buttonNegativeFilter_Click(object sender, RoutedEventArgs e)
        {
            kernel.ShowNegativeFilterDialog();
        }
    }
}
