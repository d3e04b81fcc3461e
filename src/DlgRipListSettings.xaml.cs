/*
 * Edits the radio station restrictions for browsing and mass ripping and can switch to the simple
 * settings dialog. The constructor loads a data model from the AutoRip config and binds it as
 * DataContext. It keeps two clones: one fixed at load time, used to detect user edits, and a
 * baseline that is refreshed after every station update. Checkbox and selection handlers compare
 * the bound model against that baseline and recompute available stations only when browsing or
 * mass-ripping settings differ. OK and the switch button save the bound model to config and apply
 * it to the business logic.
 */
using TormeraComponents.AutoRipContext;
using log4net;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using TaskDialogInterop;
using MessageBox = System.Windows.MessageBox;
using Thread = System.Threading.Thread;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for DlgRipListSettings.xaml
	/// </summary>
	public partial class DlgRipListSettings : WPFWindow
	{
		#region Data members
		/// <summary>
		/// Baseline for change detection: UpdateAvailableStations compares the bound model against
		/// it and replaces it with a fresh clone after each station update.
		/// </summary>
		private RadioStationsRestrictionsDataModel dataModel = null;
		/// <summary>
		/// Snapshot of the settings as loaded when the dialog opened; the switch button compares
		/// against it, and the shown code never reassigns it.
		/// </summary>
		private RadioStationsRestrictionsDataModel dataModelLastKnown = null;
		protected RTBusinessLogic _bsLogic = null;
		IRadioSettingsStarter radioSettingsStarter = null;
		#endregion Data members

		#region Constructor/destructor
		#region DlgRipListSettings
		public DlgRipListSettings(RTBusinessLogic bsLogic, IRadioSettingsStarter radioSettingsStarter)
		{
			{
				_bsLogic = bsLogic;

				this.radioSettingsStarter = radioSettingsStarter;

				// BeginInvoke queues the station update to run later, so both clones below are
				// taken from the model as loaded, before that update touches it.
				RadioStationsRestrictionsDataModel dtModel = new RadioStationsRestrictionsDataModel(_bsLogic.AutoRipCfg.getRadioStationsRestrictionsCfg());
                UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
                _bsLogic.UpdateAvailableStations(dtModel, true, true)));

				dataModel = dtModel.Clone() as RadioStationsRestrictionsDataModel;
				dataModelLastKnown = dtModel.Clone() as RadioStationsRestrictionsDataModel;
				DataContext = dtModel;
			}

			Owner = Application.Current.MainWindow;

			InitializeComponent();
		}
		#endregion DlgRipListSettings
		#endregion Constructor/destructor

		#region Button handlers
		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Invalid settings keep the dialog open with a warning; otherwise the bound model is
		/// saved, applied and the dialog closes.
		/// </summary>
		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			var dt = DataContext as RadioStationsRestrictionsDataModel;
			if (!dt.IsSettingsValid())
			{
				MessageBox.Show(this, GUIUtils.GetStringResource("IDS_WARNING_INVALID_SETTINGS_RADIO_RESTRICTIONS"), this.Title, MessageBoxButton.OK);
				return;
			}

			dt.SaveToConfig(_bsLogic.AutoRipCfg.getRadioStationsRestrictionsCfg());
			_bsLogic.ApplyRadioStationsRestrictions(dt.TotalStations, dt.StationsAvailableForBrowsing);
			this.Close();
		}

		/// <summary>
		/// Asks for confirmation only when leaving the advanced settings would lose something: the
		/// user's edits, or a difference caused by the restriction type change itself.
		/// </summary>
		private void buttonSwitchSettings_Click(object sender, RoutedEventArgs e)
		{
			var dt = DataContext as RadioStationsRestrictionsDataModel;


			bool isNeedToAskForGoingToSimpleMode = false;

			if (dataModelLastKnown.IsBrowsingSettingsChanged(dt) ||
				dataModelLastKnown.IsMassRippingSettingsChanged(dt)
				)
				isNeedToAskForGoingToSimpleMode = true;

			if (!isNeedToAskForGoingToSimpleMode)
			{
				// Test the type change on a copy of the loaded state, so the bound model is not
				// altered before the user answers.
				var cloned = dataModelLastKnown.Clone() as RadioStationsRestrictionsDataModel;
				cloned.RestrictType = RadioStationsRestrictionsDataModel.eRestrictType.adminRestricted;
				var oldCurMode = cloned.CurrentSimpleMode;
				// The mode is set to simpleEnabledMixed and then restored, so any work the setter
				// does on that transition runs while the final mode stays the same.
				cloned.CurrentSimpleMode = RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.simpleEnabledMixed;
				cloned.CurrentSimpleMode = oldCurMode;
				if (dataModelLastKnown.IsBrowsingSettingsChanged(cloned) ||
					dataModelLastKnown.IsMassRippingSettingsChanged(cloned)
					)
					isNeedToAskForGoingToSimpleMode = true;
			}


			bool goToSimpleMode = true;
			if (isNeedToAskForGoingToSimpleMode)
			{
				TaskDialogInterop.TaskDialogOptions tdo = TaskDialogInterop.TaskDialogOptions.Default;
				tdo.Owner = this;
				tdo.Title = this.Title;
				tdo.MainIcon = TaskDialogInterop.VistaTaskDialogIcon.Warning;
				TaskDialogInterop.TaskDialog.CombinedMainInstructionAndContent combinedText = new TaskDialogInterop.TaskDialog.CombinedMainInstructionAndContent(GUIUtils.GetStringResource("IDS_WARNING_SWITCH_TO_SIMPLE_SETTINGS_RADIO_RESTRICTIONS"));
				tdo.MainInstruction = combinedText.MainInstruction;
				tdo.Content = combinedText.Content;
				tdo.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.YesNoCancel;

				// No and Cancel both keep the dialog open with nothing saved; only Yes continues.
				if (TaskDialogSimpleResult.Yes != TaskDialog.Show(tdo).Result)
					goToSimpleMode = false;
			}


			if (goToSimpleMode)
			{
				var oldCurMode = dt.CurrentSimpleMode;
				dt.CurrentSimpleMode = RadioStationsRestrictionsDataModel.eRadioSettingsSimpleModes.simpleEnabledMixed;
				dt.CurrentSimpleMode = oldCurMode;
				// adminRestricted is not eAdvanced, so the starter queued below reads this saved
				// type and opens DlgRipListSettingsSimple.
				dt.RestrictType = RadioStationsRestrictionsDataModel.eRestrictType.adminRestricted;

				dt.SaveToConfig(_bsLogic.AutoRipCfg.getRadioStationsRestrictionsCfg());
				_bsLogic.ApplyRadioStationsRestrictions(dt.TotalStations, dt.StationsAvailableForBrowsing);

                // Queued rather than called, so this dialog finishes closing before the other
                // modal dialog opens.
                UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
                {
                    radioSettingsStarter.ShowRadioSettingsDialog();
                }
                )
                );
                this.Close();
			}
		}

		private void buttonAllStationsMassRipping_Click(object sender, RoutedEventArgs e)
		{
			var dt = DataContext as RadioStationsRestrictionsDataModel;

			// Pointing DataContext at the baseline copy and later back at dt in
			// ForceAvailableStationsUpdate makes the bindings re-read dt after the reset changes
			// it.
			DataContext = dataModel;
			dt.ResetToAllStationsMassRipping(_bsLogic.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.awAdvancedEditingOfRadioStationsListEnabled, true));
            this.ForceAvailableStationsUpdate(dt);
		}

        private void buttonResetToDefaultMassRipping_Click(object sender, RoutedEventArgs e)
        {
            var dt = DataContext as RadioStationsRestrictionsDataModel;

            DataContext = dataModel;
            dt.ResetToDefaultMassRippingOptions();
            this.ForceAvailableStationsUpdate(dt);
        }

        private void buttonResetToDefaultDisplay_Click(object sender, RoutedEventArgs e)
        {
            var dt = DataContext as RadioStationsRestrictionsDataModel;

            DataContext = dataModel;
            dt.ResetToDefaultDisplayOptions();
            this.ForceAvailableStationsUpdate(dt);
        }

        private void buttonAllStationsDisplay_Click(object sender, RoutedEventArgs e)
		{
			var dt = DataContext as RadioStationsRestrictionsDataModel;

			DataContext = dataModel;
			dt.ResetToAllStationsDisplay(_bsLogic.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.awAdvancedEditingOfRadioStationsListEnabled, true));
			this.ForceAvailableStationsUpdate(dt);
		}

        /// <summary>
        /// Takes the reset model as the new baseline and rebinds it. Passing true then recomputes
        /// both station lists even though the baseline now equals dt.
        /// </summary>
        private void ForceAvailableStationsUpdate(RadioStationsRestrictionsDataModel dt)
		{
			this.dataModel = dt.Clone() as RadioStationsRestrictionsDataModel;
			DataContext = dt;
			this.UpdateAvailableStations(true);
		}
		#endregion Button handlers

		#region UI state handlers
		/// <summary>
		/// Handles selection changes the same way as the routed-event overload below.
		/// </summary>
		private void settingsChanged(object sender, SelectionChangedEventArgs e)
		{
			if (!CheckValidSettingsChange(sender))
				return;

			UpdateAvailableStations(false);
		}

		private void settingsChanged(object sender, RoutedEventArgs e)
		{
			if (!CheckValidSettingsChange(sender))
				return;

			UpdateAvailableStations(false);
		}

		/// <summary>
		/// Only unchecking a checkbox is validated. If that leaves invalid settings, the box is
		/// checked again and the station update is skipped. Every other sender passes.
		/// </summary>
		private bool CheckValidSettingsChange(object sender)
		{
			if (sender is CheckBox)
			{
				var dt = DataContext as RadioStationsRestrictionsDataModel;
				var chk = sender as CheckBox;
				if (chk.IsChecked == false && !dt.IsSettingsValid())
				{
					MessageBox.Show(this, GUIUtils.GetStringResource("IDS_WARNING_INVALID_SETTINGS_RADIO_RESTRICTIONS"), this.Title, MessageBoxButton.OK);
					chk.IsChecked = true;
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Example: with forceToUpdate false and only a browsing option changed, the business logic
		/// gets (dt, true, false); with nothing changed it returns before any update.
		/// </summary>
		private void UpdateAvailableStations(bool forceToUpdate)
		{
            RadioStationsRestrictionsDataModel dt = DataContext as RadioStationsRestrictionsDataModel;


            bool isBrowsingSettingsChanged = false;
            if (forceToUpdate || dataModel.IsBrowsingSettingsChanged(dt))
            {
                isBrowsingSettingsChanged = true;
            }

            bool isMassRippingSettingsChanged = false;
            if (forceToUpdate || dataModel.IsMassRippingSettingsChanged(dt))
            {
                isMassRippingSettingsChanged = true;
            }

            if (!forceToUpdate && !isBrowsingSettingsChanged && !isMassRippingSettingsChanged)
                return;

            // Newly enabling AAC for browsing or mass ripping is checked against the feature
            // validator.
            if ((!dataModel.EnableAACBrowsing && dt.EnableAACBrowsing) ||
                (!dataModel.EnableAACMassRipping && dt.EnableAACMassRipping))
            {
                if (!_bsLogic.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.awAdvancedEditingOfRadioStationsListEnabled, true))
                {
                    // When the feature is not allowed, the edit is discarded: the baseline is
                    // updated and a clone of it is rebound. The baseline itself stays unchanged.
                    _bsLogic.UpdateAvailableStations(this.dataModel, true, true);
                    dt = this.dataModel.Clone() as RadioStationsRestrictionsDataModel;
                    this.DataContext = dt;
                    dt.NotifyUpdateAdvancedSettings();
                    return;
                }
            }

            _bsLogic.UpdateAvailableStations(dt, isBrowsingSettingsChanged, isMassRippingSettingsChanged);


			// Cloning after the update makes the next comparison start from the state that now has
			// stations computed.
			this.dataModel = dt.Clone() as RadioStationsRestrictionsDataModel;
			dataModel.NotifyUpdateAdvancedSettings();
		}
		#endregion UI state handlers

		/// <summary>
		/// Opens the station-list settings of the radio: the advanced dialog when the saved
		/// restriction type is advanced, else the simple one.
		/// </summary>
		public static void ShowSettingsDialog()
		{
			// Models.RTBusinessLogicInstance supplies the business logic, and each call creates
			// its own starter.
			new RadioSettingsStarter(Models.RTBusinessLogicInstance).ShowRadioSettingsDialog();
		}

		/// <summary>
		/// Lets each of the two dialogs switch to the other one after it saved the new restriction type.
		/// </summary>
		private class RadioSettingsStarter : IRadioSettingsStarter
		{
			private readonly RTBusinessLogic bsLogic;

			public RadioSettingsStarter(RTBusinessLogic bsLogic)
			{
				this.bsLogic = bsLogic;
			}

			public void ShowRadioSettingsDialog()
			{
				var config = new RadioStationsRestrictionsDataModel(bsLogic.AutoRipCfg.getRadioStationsRestrictionsCfg());
				// Only eAdvanced opens this dialog. Any other restriction type opens the simple
				// one, and the starter is passed along so that dialog can switch back.
				Window dialog = config.RestrictType == RadioStationsRestrictionsDataModel.eRestrictType.eAdvanced
					? new DlgRipListSettings(bsLogic, this)
					: (Window)new DlgRipListSettingsSimple(bsLogic, this);
				dialog.ShowDialog();
			}
		}
	}
}
