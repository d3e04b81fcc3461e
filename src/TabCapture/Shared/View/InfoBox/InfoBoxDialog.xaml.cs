/*
 * Modal info box window bound to an InfoBoxController, with static entry points that decide
 * whether an info box is needed and then apply its settings. For a set of plugin names, it looks
 * up usable recording plugins and launches a plugin info box unless every non-web-based plugin
 * always uses its selected settings. For a given controller, it shows the dialog and, on Ok,
 * applies the selections and saves plugin configs and recording speed. The window position can be
 * read from and written back to a capture session.
 */
using BelsaTra.Utils;
using BelsaTra.RSControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ManagedInterfaces;
using TormeraCapture.Shared.InfoBox;
using TormeraCapture.Plugins.InfoBox;
using CytaRo.Plugins.ViewModel;
using TormeraComponents.Utils;

namespace CytaRo.TabCapture.Shared.View.InfoBox
{
    public partial class InfoBoxDialog : WPFDialog
    {
        private Capture.CaptureSession captureSession;

        public enum InfoBoxDialogAction
        {
            Ok,
            Cancel
        }

        /// <summary>
        /// Defaults to Cancel, so closing the window without pressing a button counts as Cancel.
        /// </summary>
        public InfoBoxDialogAction ResultAction { get; private set; } = InfoBoxDialogAction.Cancel;

        public InfoBoxDialog()
        {
            InitializeComponent();
        }

        public void CreateAndShowDialog(InfoBoxController infoBoxController, System.Windows.Window owner = null)
        {
            captureSession = null;
            // A given owner is used only if it is loaded; otherwise the application's main window
            // owns the dialog.
            Owner = owner != null && owner.IsLoaded ? owner : Application.Current.MainWindow;
            Topmost = true;
            WindowStartupLocation = captureSession != null ? WindowStartupLocation.Manual : WindowStartupLocation.CenterOwner;

            infoBoxController.SetLinkedWindow(this);
            this.DataContext = infoBoxController;

            // Blocks until the window closes, so ResultAction is final when this returns.
            ShowDialog();
        }

        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            SetWindowPosition();
            SaveWindowPosition();
            // Subscribed after positioning, so the adjustments in SetWindowPosition do not each
            // trigger a save; the explicit save just before records the final position.
            this.LocationChanged += Dialog_LocationChanged;
        }

        private void Dialog_Unloaded(object sender, RoutedEventArgs e)
        {
            this.LocationChanged -= Dialog_LocationChanged;
        }

        private void Dialog_LocationChanged(object sender, EventArgs e)
        {
            SaveWindowPosition();
        }

        /// <summary>
        /// Restores the session position. If the right edge passes the work area width, the window
        /// is moved so its right edge meets the work area. Example: work area left 0, width 1920,
        /// window width 400, Left 1800; 2200 &gt; 1920, so Left becomes 1520. Negative coordinates
        /// fall back to the session defaults.
        /// </summary>
        private void SetWindowPosition()
        {
            if (captureSession != null)
            {
                this.Left = captureSession.Left;
                this.Top = captureSession.Top;

                if(Left + Width > SystemParameters.WorkArea.Width)
                {
                    Left = SystemParameters.WorkArea.Left + SystemParameters.WorkArea.Width - Width;
                }

                if (Left < 0)
                {
                    this.Left = captureSession.DefaultLeft;
                }

                if (Top < 0)
                {
                    this.Top = captureSession.DefaultTop;
                }
            }
        }

        private void SaveWindowPosition()
        {
            if (captureSession != null)
            {
                captureSession.Left = this.Left;
                captureSession.Top = this.Top;
            }
        }

        private void okayOptionButton_Click(object sender, RoutedEventArgs e)
        {
            SetResultState(InfoBoxDialogAction.Ok);
        }

        private void cancelOptionButton_Click(object sender, RoutedEventArgs e)
        {
            SetResultState(InfoBoxDialogAction.Cancel);
        }

        /// <summary>
        /// Save the result state and close the dialog
        /// </summary>
        private void SetResultState(InfoBoxDialogAction resultAction)
        {
            ResultAction = resultAction;
            Close();
        }

        /// <summary>
        /// Returns true when no names are given or none resolve to a usable plugin; otherwise the
        /// launcher's result decides.
        /// </summary>
        public static bool ShowInfoBoxDialog(IEnumerable<string> pluginsNames, Window owner = null)
        {
            bool dialogNextStepState = true;
            if (pluginsNames != null && pluginsNames.Any())
            {
                LogHelper.Info(nameof(InfoBoxDialog), nameof(ShowInfoBoxDialog), "Plugins list: " + string.Join(", ", pluginsNames));

                // The HashSet drops duplicate names before lookup.
                var plugins = GetPlugins(new HashSet<string>(pluginsNames));
                if (plugins.Any())
                {
                    List<IPluginManaged> pluginsWithInfoBox = plugins.Where(p => !p.HasPluginFunctionality(EnumPluginFunctionality.PluginFunctionality_WebBased)).ToList();
                    bool optionsSelected = false;
                    // With only web-based plugins the list is empty, optionsSelected stays false,
                    // and the info box is still launched.
                    if (pluginsWithInfoBox.Any())
                    {
                        optionsSelected = pluginsWithInfoBox.All(p => p.AlwaysUseSelectedInfoBoxSettings);
                    }
                    if (!optionsSelected)
                    {
                        // All resolved plugins are passed, including web-based ones.
                        dialogNextStepState = InfoBoxLauncher.CreateAndLaunchPluginInfoBox(new InfoBoxInputSettings(Capture.InfoBoxType.InfoBoxType_Plugins, Capture.InfoBoxMode.InfoBoxMode_PluginRecord) { Plugins = plugins, SupportDirectLinkDownload = true }, out _);
                    }
                }
            }

            return dialogNextStepState;
        }

        private static List<IPluginManaged> GetPlugins(IEnumerable<string> pluginNames)
        {
            List<IPluginManaged> pluginList = new List<IPluginManaged>();

            if (pluginNames.Any())
            {
                PluginsBusinessLogicBridge businessLogicBridge = PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsBridge;
                foreach (var pluginName in pluginNames)
                {
                    // Only plugins with recording functionality are requested. Plugins that are
                    // not found or have usage restrictions are skipped.
                    var plugin = businessLogicBridge.GetPluginByName(pluginName, true, EnumPluginFunctionality.PluginFunctionality_Recording);
                    if (plugin is not null && !plugin.HasUsageRestrictions)
                    {
                        pluginList.Add(plugin);
                    }
                }
            }

            return pluginList;
        }

        /// <summary>
        /// A null controller counts as success without showing anything.
        /// </summary>
        public static bool ShowInfoBoxDialog(Capture.IInfoBoxController iInfoBoxController, Window owner = null)
        {
            bool success = true;

            if (iInfoBoxController != null)
            {
                InfoBoxDialog infoBoxDialog = new InfoBoxDialog();

                InfoBoxController infoBoxController = iInfoBoxController as InfoBoxController;
                infoBoxDialog.CreateAndShowDialog(infoBoxController, owner);
                success = infoBoxDialog.ResultAction == InfoBoxDialogAction.Ok;
                if (success)
                {
                    // Settings are applied only on Ok; plugin-type boxes then also save per-plugin
                    // settings.
                    infoBoxController.ApplySelectedSettings();
                    if (infoBoxController.Type == Capture.InfoBoxType.InfoBoxType_Plugins)
                    {
                        SetPostPluginInfoBoxSettings(infoBoxController as PluginInfoBoxController);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Does nothing unless the info box is visible. In play-media mode only the first plugin's
        /// speed is set; then every plugin's config is saved and the multi-plugin view model
        /// refreshes.
        /// </summary>
        private static void SetPostPluginInfoBoxSettings(PluginInfoBoxController pluginInfoBoxController)
        {
            if (pluginInfoBoxController.IsInfoBoxVisible)
            {
                if (pluginInfoBoxController.Mode == Capture.InfoBoxMode.InfoBoxMode_PlayMedia)
                {
                    bool normalSpeedIsSelected = pluginInfoBoxController.PluginInfoBoxOptions.IsNormalSpeedOptionSelected;
                    SetPluginSpeed(pluginInfoBoxController.Plugins.First(), normalSpeedIsSelected);
                }

                PluginsViewModel pluginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
                foreach (var plugin in pluginInfoBoxController.Plugins)
                {
                    pluginsViewModel.BusinessLogicBridge.SavePluginConfig(plugin.GetPluginId());
                }
                pluginsViewModel.MultiPluginsViewModel.Update();
            }
        }

        private static void SetPluginSpeed(IPluginManaged plugin, bool targetRecordingSpeedIsNormal)
        {
            // Plugins that are not local players keep their speed unchanged.
            if (plugin is ILocalPlayerPluginManaged localPlayerPluginManaged)
            {
                var pluginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
                // Acts only when there is no current speed or it disagrees with the selection; a
                // speed of exactly 1 counts as normal.
                if (localPlayerPluginManaged.RecordingSpeed == null || (localPlayerPluginManaged.RecordingSpeed.Speed == 1) != targetRecordingSpeedIsNormal)
                {
                    string pluginName = localPlayerPluginManaged.GetName();
                    if (targetRecordingSpeedIsNormal)
                    {
                        pluginsViewModel.MultiPluginsViewModel.SetNormalSpeedRecording(pluginName);
                    }
                    else
                    {
                        pluginsViewModel.MultiPluginsViewModel.SetDefaultHighSpeedRecording(pluginName);
                    }
                }
            }
        }
    }
}
