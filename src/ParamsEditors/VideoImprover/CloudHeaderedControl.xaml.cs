/*
 * Handles the cloud-processing header, where a click toggles cloud processing. Turning it on
 * forces the enclosing job configuration into Instant mode with queuing off, and remembers the
 * earlier values so turning it off can restore them. Both directions finish by running the
 * CloudVm's enable or disable command. A static command opens the credits dialog for signed-in
 * users, and a hyperlink runs the feature check for the video upscaler.
 */
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using ImproveFiles.VideoImprover.Cloud;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace CytaRo.ParamsEditors.VideoImprover
{
    /// <summary>
    /// Interaction logic for CloudHeaderedControl.xaml
    /// </summary>
    public partial class CloudHeaderedControl : HeaderedContentControl
    {
        /// <summary>
        /// Holds the job window type seen before cloud processing was enabled, and stays null when
        /// it was already Instant, so disabling leaves the type alone.
        /// </summary>
        private ConfigJobVm.WindowType? initialWindowType;
        /// <summary>
        /// Holds the queue permission saved on enable and written back on disable.
        /// </summary>
        private bool? initialQueueAllowed;

        public CloudHeaderedControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static so XAML can bind to it without an instance, and it takes the CloudVm as its
        /// parameter.
        /// </summary>
        public static ICommand AddCreditsCommand { get; } = new RelayCommand<CloudVm>(OnAddCredits);

        private void UnlockFeature_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            TormeraKernelBase.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.Videoupscaler, true);
        }

        private void OnCloudProcessingClicked(object sender, RoutedEventArgs e)
        {
            // The current IsEnabled value, not the clicked control's check state, decides which
            // direction to go.
            if (sender is FrameworkElement fe && fe.DataContext is CloudVm cloudVm)
            {
                if (cloudVm.IsEnabled)
                {
                    OnCloudProcessingUnchecked(fe);
                }
                else
                {
                    OnCloudProcessingChecked(fe);
                }
            }
        }

        private void OnCloudProcessingChecked(FrameworkElement checkBox)
        {
            if (checkBox.DataContext is not CloudVm cloudVm)
            {
                return;
            }

            // When the feature is not allowed, it calls NotifyIsEnabled and leaves both the cloud
            // state and the job settings unchanged.
            if (!TormeraKernelBase.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.Videoupscaler, true))
            {
                cloudVm.NotifyIsEnabled();
                return;
            }

            // Without a ConfigureJobUserControl ancestor, the job settings stay as they are and
            // only the enable command runs.
            if (checkBox.FindAncestor<ConfigureJobUserControl>()?.DataContext is ConfigJobVm configureVm)
            {
                if (configureVm.Type != ConfigJobVm.WindowType.Instant)
                {
                    initialWindowType = configureVm.Type;
                    configureVm.Type = ConfigJobVm.WindowType.Instant;
                }

                initialQueueAllowed = configureVm.IsQueueAllowed;
                configureVm.IsQueueAllowed = false;
            }

            cloudVm.EnableCommand?.Execute(null);
        }

        private void OnCloudProcessingUnchecked(FrameworkElement checkBox)
        {
            if (checkBox.DataContext is not CloudVm cloudVm)
            {
                return;
            }

            if (checkBox.FindAncestor<ConfigureJobUserControl>()?.DataContext is ConfigJobVm configureVm)
            {
                if (initialQueueAllowed.HasValue)
                {
                    configureVm.IsQueueAllowed = initialQueueAllowed.Value;
                }

                if (initialWindowType.HasValue)
                {
                    configureVm.Type = initialWindowType.Value;
                }
            }

            cloudVm.DisableCommand?.Execute(null);
        }

        private static void OnAddCredits(CloudVm vm)
        {
            if (TormeraKernelBase.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.MyShare, true))
            {
                // Anonymous logins see a warning message instead of the dialog.
                if (TormeraLoginDataModel.Instance.IsAnonymousLogin)
                {
                    TaskDialog.ShowMessage(GUIUtils.GetStringResource("CloudProcessing_Warning_NeedAccountForAiCredits"), GUIUtils.GetStringResource("CloudProcessing_Queue_AICredits_Name"));
                    return;
                }

                // ShowDialog blocks until the credits dialog closes.
                var dialog = new AddCreditsDialog(vm);
                dialog.ShowDialog();
            }
        }
    }
}
