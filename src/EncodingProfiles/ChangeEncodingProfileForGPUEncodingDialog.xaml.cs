/*
 * Shows a confirmation dialog whose title names the GPU encoding hardware and records which button
 * closed it. The caller reads ResultAction after the dialog has closed to decide whether to switch
 * to another encoding profile.
 */
using TormeraComponents;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.EncodingProfiles
{
    public partial class ChangeEncodingProfileForGPUEncodingDialog : WPFDialog
    {
        public enum ChangeEncodingProfileForGPUEncodingDialogCloseAction
        {
            Cancel,
            ChangeProfile
        }

        /// <summary>
        /// This stays Cancel, the enum's zero value, if neither OnOk nor OnCancel runs, for example
        /// when the window is closed some other way.
        /// </summary>
        public ChangeEncodingProfileForGPUEncodingDialogCloseAction ResultAction { get; private set; }

        public ChangeEncodingProfileForGPUEncodingDialog()
        {
            InitializeComponent();

            // The resource string is a format pattern whose placeholder receives the hardware
            // name.
            Title = string.Format(GUIUtils.GetStringResource("EncodingProfile_ChangeForGPUEncodingDialog_Title"),
                EncodingHardwareAcceleration.GetGPUEncodingHardwareName());
        }

        protected override void OnOk()
        {
            ResultAction = ChangeEncodingProfileForGPUEncodingDialogCloseAction.ChangeProfile;

            base.OnOk();
        }

        protected override void OnCancel()
        {
            ResultAction = ChangeEncodingProfileForGPUEncodingDialogCloseAction.Cancel;

            base.OnCancel();
        }
    }
}
