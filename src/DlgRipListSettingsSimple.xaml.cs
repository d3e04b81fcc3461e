/*
 * Runs the simple radio-station restrictions dialog. It loads the saved restrictions into a bound
 * model and a separate working clone, shows the clone's simple mode as one of four radio buttons,
 * and on each radio click writes the chosen mode back into the clone and refreshes the "X of Y
 * stations" count. A choice that turns on AAC browsing or mass ripping is checked against the
 * AACMassRip feature and rolled back if it is not allowed. OK and the switch button write the
 * clone to config and apply its station counts, while Cancel closes without saving.
 */
using System;
using System.Windows;
using System.Xml.Serialization;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using TormeraComponents.AutoRipContext;
using ManagedInterfaces;

namespace CytaRo
{
    public partial class DlgRipListSettingsSimple : WPFWindow
    {
        /// <summary>
        /// Used only by buttonSwitchSettings_Click, to open the advanced settings dialog after this
        /// window has closed.
        /// </summary>
        ManagedInterfaces.IRadioSettingsStarter radioSettingsStarter = null;

        /// <summary>
        /// reference to RTBusinessLogic
        /// </summary>
        RTBusinessLogic businessLogic;

        /// <summary>
        /// Working copy that CheckData edits and Save writes out. It is kept apart from the
        /// DataContext object so CheckData can compare its AAC flags against the bound model's.
        /// </summary>
        private RadioStationsRestrictionsDataModel dataModel = null;

        public DlgRipListSettingsSimple( RTBusinessLogic bsLogic, IRadioSettingsStarter radioSettingsStarter )
        {
            businessLogic = bsLogic;
            this.radioSettingsStarter = radioSettingsStarter;

            var data = new RadioStationsRestrictionsDataModel(businessLogic.AutoRipCfg.getRadioStationsRestrictionsCfg());

            // All edits go to this clone, not to the bound model, so nothing reaches the config
            // object unless Save runs.
            dataModel = data.Clone() as RadioStationsRestrictionsDataModel;

            this.DataContext = data;

            Owner = Application.Current.MainWindow;

            // The radio button fields are usable only after InitializeComponent, so the buttons
            // are set after this call.
            InitializeComponent();

            // Checking the stored mode's button first lets CheckData read that same mode back and
            // fill the count label when the dialog opens.
            SimpleModeToCheckButtons(dataModel);
            CheckData();
        }

        /// <summary>
        /// Sets the corresponding radioButton/SimpleMode to checked.
        /// </summary>
        private void SimpleModeToCheckButtons(RadioStationsRestrictionsDataModel dt)
        {
            switch (dt.CurrentSimpleMode)
            {
                case RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.SimpleModePerfectlyCutTracks:
                    rad_RecordabilityDisplay_PerfectlyCutTracks.IsChecked = true;
                    break;
                case RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.SimpleModeFLAC:
                    rad_RecordabilityDisplay_HighQuality.IsChecked = true;
                    break;
                case RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.SimpleModeAllStations:
                    rad_RecordabilityDisplay_AllStations.IsChecked = true;
                    break;
                // Any mode other than the three named ones, Balanced included, checks the Balanced
                // button.
                default:
                    rad_RecordabilityDisplay_Balanced.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Check which radiobutton is selected and update the corresponding dataModel.CurrentSimpleMode
        /// </summary>
        private void CheckData()
        {
            var simpleModeCheck = this.DataContext as RadioStationsRestrictionsDataModel;

            // Kept so that a choice the AAC feature check rejects can be rolled back.
            var lastSimpleMode = dataModel.CurrentSimpleMode;
            // IsChecked is nullable, so only an explicit true counts. If no button is checked,
            // CurrentSimpleMode keeps its previous value.
            if (rad_RecordabilityDisplay_HighQuality.IsChecked.HasValue && rad_RecordabilityDisplay_HighQuality.IsChecked.Value)
            {
                dataModel.CurrentSimpleMode = RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.SimpleModeFLAC;
            }
            else if (rad_RecordabilityDisplay_Balanced.IsChecked.HasValue && rad_RecordabilityDisplay_Balanced.IsChecked.Value)
            {
                dataModel.CurrentSimpleMode = RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.SimpleModeBalanced;
            }
            else if (rad_RecordabilityDisplay_AllStations.IsChecked.HasValue && rad_RecordabilityDisplay_AllStations.IsChecked.Value)
            {
                dataModel.CurrentSimpleMode = RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.SimpleModeAllStations;
            }
            else if (rad_RecordabilityDisplay_PerfectlyCutTracks.IsChecked.HasValue && rad_RecordabilityDisplay_PerfectlyCutTracks.IsChecked.Value)
            {
                dataModel.CurrentSimpleMode = RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.SimpleModePerfectlyCutTracks;
            }


            // The feature check runs only when the new mode turns AAC browsing or mass ripping on
            // while the bound model has it off. Turning a flag off, or leaving it unchanged, skips
            // the check.
            if ( (dataModel.EnableAACBrowsing && !simpleModeCheck.EnableAACBrowsing) ||
                (dataModel.EnableAACMassRipping && !simpleModeCheck.EnableAACMassRipping))
            {
                if (!businessLogic.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.AACMassRip, true))
                {
                    // Rollback restores the previous mode and its button and recomputes the
                    // counts. It then rebinds to a fresh clone, so the bound model matches the
                    // restored working copy.
                    dataModel.CurrentSimpleMode = lastSimpleMode;
                    SimpleModeToCheckButtons(dataModel);

                    businessLogic.UpdateAvailableStations(dataModel, true, true);
                    simpleModeCheck = dataModel.Clone() as RadioStationsRestrictionsDataModel;
                    this.DataContext = simpleModeCheck;

                    simpleModeCheck.NotifyUpdateAdvancedSettings();
                    // This return skips UpdateAvailableStations, so the count label is not
                    // rewritten on this path.
                    return;
                }
            }

            UpdateAvailableStations();
        }

        /// <summary>
        /// Starts the Advanced Settings Dialog.
        /// </summary>
        private void buttonSwitchSettings_Click(object sender, RoutedEventArgs e)
        {
            // Set before Save so the stored restrictions are saved in advanced mode.
            dataModel.RestrictType = RadioStationsRestrictionsDataModel.eRestrictType.eAdvanced;

            Save();
            // BeginInvoke only queues the call, so Close below runs first and the advanced dialog
            // opens after this window has closed.
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                radioSettingsStarter.ShowRadioSettingsDialog();
            }));

            this.Close();
        }

        /// <summary>
        /// Saves Restrictions and CurrentSimpleMode to config and closes the window.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            Save();
            this.Close();
        }

        /// <summary>
        /// saves the Restrictions in the config.
        /// </summary>
        private void Save()
        {
            // Writes the working clone, not the bound model, into the config object, then passes
            // on the clone's total and browsable station counts.
            dataModel.SaveToConfig(businessLogic.AutoRipCfg.getRadioStationsRestrictionsCfg());
            businessLogic.ApplyRadioStationsRestrictions(dataModel.TotalStations, dataModel.StationsAvailableForBrowsing);
        }

        /// <summary>
        /// Cancels the WPFWindow.
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without calling Save, so the working clone's edits are dropped.
            this.Close();
        }

        /// <summary>
        /// displays how many stations are available for browsing using the 
        /// CurrentSimpleMode in the label textBlock "totalStations".
        /// </summary>
        private void UpdateAvailableStations()
        {
            // In the format, {0} is the number of stations available for browsing and {1} the
            // total. For example, 12 and 40 give "12 of 40 stations are displayed and used".
            string strBase = GUIUtils.GetStringResource("IDS_TEXT_STATIONS_AVAILABLE_SIMPLE_SETTINGS", "{0} of {1} stations are displayed and used");

            // The counts are recomputed from dataModel inside the queued call, so they reflect the
            // mode that is set when the call runs.
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                businessLogic.UpdateAvailableStations(dataModel, true, true);

                totalStations.Text = String.Format(strBase, dataModel.StationsAvailableForBrowsing, dataModel.TotalStations);
            }));
        }

        /// <summary>
        /// Called every time a RadioButton that's part of the radioButtonGroup is clicked.
        /// </summary>
        private void CheckBoxWasClicked(object sender, RoutedEventArgs e)
        {
            // Reads whichever radio button is now checked; the sender is not used.
            CheckData();
        }

        /// <summary>
        /// sets the DefaultMode to checked and calls CheckData() to update the 
        /// EnumerationCount to display the remaining recordable stations.
        /// </summary>
        private void buttonResetToDefaultDisplay_Click(object sender, RoutedEventArgs e)
        {
            // CheckData then stores the mode of the checked button, runs the AAC feature check and
            // refreshes the count.
            rad_RecordabilityDisplay_Balanced.IsChecked = true;
            CheckData();
        }

    }
}
