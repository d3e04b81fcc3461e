/*
 * Keeps the speed dialog's selection consistent. Either the recommended flag is set and the
 * default speed is selected, or a specific speed from the model's list is selected and the flag is
 * cleared. A requested speed missing from the list falls back to the default, and nothing reaches
 * the plugin until SetNewPluginSettings writes both values to it.
 */
using CytaRo.Plugins.Model;
using System.Linq;
using Capture;
using ManagedInterfaces;

namespace CytaRo.Plugins.View
{
    public class PluginSpeedSelectionDialogViewModel : BindableObject
    {
        public PluginSpeedSelectionDialogModel SpeedSelectionModel { get; private set; }

        public PluginSpeedSelectionDialogViewModel(ILocalPlayerPluginManaged plugin)
        {
            SpeedSelectionModel = new PluginSpeedSelectionDialogModel(plugin);

            // Sets the initial selection. For example, a plugin already at speed 2, with 2 in the
            // list, opens with 2 selected and the flag cleared.
            Update();
        }

        /// <summary>
        /// Brings the selection in line with the recommended flag. When the flag is set, the
        /// default speed is chosen. Otherwise the selected speed is kept, or the plugin's current
        /// speed when nothing is selected yet, or the default speed when the plugin has none.
        /// </summary>
        public void Update()
        {
            if (SpeedSelectionModel.IsRecommendedSpeedSelected
                || (SpeedSelectionModel.SelectedRecordingSpeed == null && SpeedSelectionModel.Plugin.RecordingSpeed == null))
            {
                SelectDefaultSpeed();
            }
            else
            {
                // With no selection, this branch is reached only when the plugin's speed is
                // non-null, because the condition above sends the case where both are null to the
                // default.
                SelectCustomSpeed(SpeedSelectionModel.SelectedRecordingSpeed == null ? SpeedSelectionModel.Plugin.RecordingSpeed.Speed : SpeedSelectionModel.SelectedRecordingSpeed.Speed);
            }
        }

        public void SelectNormalSpeed()
        {
            SelectCustomSpeed(1);
        }

        private void SelectDefaultSpeed()
        {
            // If no speed is marked default, the selection becomes null while the flag is still
            // set.
            SpeedSelectionModel.SelectedRecordingSpeed = SpeedSelectionModel.RecordingSpeeds.FirstOrDefault(s => s.IsDefault);
            SpeedSelectionModel.IsRecommendedSpeedSelected = true;
        }

        private void SelectCustomSpeed(uint speed)
        {
            if (SpeedSelectionModel.RecordingSpeeds.Any(s => s.Speed == speed))
            {
                SpeedSelectionModel.SelectedRecordingSpeed = SpeedSelectionModel.RecordingSpeeds.First(s => s.Speed == speed);
                SpeedSelectionModel.IsRecommendedSpeedSelected = false;
            }
            else
            {
                SelectDefaultSpeed();
            }
        }

        public void SetNewPluginSettings()
        {
            SetSpeedForPlugin(SpeedSelectionModel.SelectedRecordingSpeed);
            SetIsRecommendedSelectedForPlugin(SpeedSelectionModel.IsRecommendedSpeedSelected);
        }

        private void SetSpeedForPlugin(RecordingSpeed recordingSpeed)
        {
            SpeedSelectionModel.Plugin.RecordingSpeed = recordingSpeed;
        }

        private void SetIsRecommendedSelectedForPlugin(bool isRecommendedSelected)
        {
            SpeedSelectionModel.Plugin.IsRecommendedSpeedSelected = isRecommendedSelected;
        }
    }
}
