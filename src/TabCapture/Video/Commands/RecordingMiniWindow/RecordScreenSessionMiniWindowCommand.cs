/*
 * Exposes a command that turns GPU encoding on or off from a check box in the recording mini
 * window. It unchecks the box again when turning encoding on does not take effect.
 */
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using ManagedInterfaces;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.Commands.RecordingMiniWindow
{
    public class RecordScreenSessionMiniWindowCommand
    {
        public RelayCommand<object> SwitchGPUEncodingCommand { get; private set; }


        RecordScreenSessionMiniWindowViewModel miniWindowViewModel;

        public RecordScreenSessionMiniWindowCommand(RecordScreenSessionMiniWindowViewModel miniWindowViewModel)
        {
            this.miniWindowViewModel = miniWindowViewModel;

            // The check box itself is the command parameter. CanSwitchGPUEncoding disables the
            // command for any other parameter or when no view model is set.
            this.SwitchGPUEncodingCommand = new RelayCommand<object>((param) =>
            {
                SwitchUseGPUEncoding(param as CheckBox);
            }, (param) => { return CanSwitchGPUEncoding(param); });
        }

        private void SwitchUseGPUEncoding(CheckBox checkBox)
        {
            var isChecked = checkBox.IsChecked.Value;

            // Only a failed switch to on is reverted, and only while the enabled flag is still
            // false. A failed switch to off leaves the box as the user set it.
            if (!miniWindowViewModel.SwitchGPUEncoding(isChecked) && isChecked)
            {
                if (!miniWindowViewModel.VideoRecording.IsUsingGPUEncodingEnabled.Value)
                {
                    checkBox.IsChecked = false;
                }
            }
        }

        private bool CanSwitchGPUEncoding(object parameter)
        {
            return miniWindowViewModel != null && parameter is CheckBox;
        }
    }
}
