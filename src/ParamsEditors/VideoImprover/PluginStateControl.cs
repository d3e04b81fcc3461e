/*
 * Control that shows a plugin's install and compatibility state for a chosen compute device.
 * Update runs when Plugin, Device or ShowTotalSize changes, or when the messenger broadcasts that
 * a plugin was installed. Update recomputes the read-only State, Error, Progress and Size
 * properties together. For a plugin with dependencies, progress is merged into one collection
 * weighted by size, and the state takes every dependency into account. Otherwise the plugin's own
 * progress and size are used.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraBase.Progress;
using TormeraComponents;
using GalaSoft.MvvmLight.Messaging;
using ImproveFiles.AI;
using BelsaTra.Utils;

namespace CytaRo.ParamsEditors.VideoImprover {
    public class PluginStateControl : Control {

        /// <summary>
        /// Only Plugin, Device and ShowTotalSize carry the Update callback. The other properties
        /// are computed outputs or plain display flags.
        /// </summary>
        static PluginStateControl() {
            PluginProperty = Register<PluginVm>(nameof(Plugin), null, Update);
            DeviceProperty = Register<ComputeDeviceVm>(nameof(Device), null, Update);
            StateProperty = Register<PluginDeviceCompatibility>(nameof(State), PluginDeviceCompatibility.None);
            ErrorProperty = Register<string>(nameof(Error));
            ProgressItemProperty = Register<ProgressItem>(nameof(Progress));
            SizeProperty = Register<long>(nameof(Size));
            // Defaults to true, so Size shows the combined size of the plugin and its dependencies
            // unless this is turned off.
            ShowTotalSizeProperty = Register<bool>(nameof(ShowTotalSize), true, Update);
            ShowUninstallProperty = Register<bool>(nameof(ShowUninstall));
            CanUpdateProperty = Register<bool>(nameof(CanUpdate));
            IsIconOnlyProperty = Register<bool>(nameof(IsIconOnly));
        }

        public static readonly DependencyProperty PluginProperty;
        public PluginVm Plugin {
            get => (PluginVm)GetValue(PluginProperty);
            set => SetValue(PluginProperty, value);
        }

        public static readonly DependencyProperty DeviceProperty;
        public ComputeDeviceVm Device {
            get => (ComputeDeviceVm)GetValue(DeviceProperty);
            set => SetValue(DeviceProperty, value);
        }

        public static readonly DependencyProperty StateProperty;
        public PluginDeviceCompatibility State {
            get => (PluginDeviceCompatibility)GetValue(StateProperty);
            private set => SetValue(StateProperty, value);
        }

        public static readonly DependencyProperty ErrorProperty;
        public string Error {
            get => (string)GetValue(ErrorProperty);
            private set => SetValue(ErrorProperty, value);
        }

        /// <summary>
        /// Registered under the name Progress, which matches the CLR property and not the field
        /// name.
        /// </summary>
        public static readonly DependencyProperty ProgressItemProperty;
        public ProgressItem Progress {
            get => (ProgressItem)GetValue(ProgressItemProperty);
            private set => SetValue(ProgressItemProperty, value);
        }

        public static readonly DependencyProperty SizeProperty;
        public long Size {
            get => (long)GetValue(SizeProperty);
            private set => SetValue(SizeProperty, value);
        }

        public static readonly DependencyProperty ShowTotalSizeProperty;
        public bool ShowTotalSize {
            get => (bool)GetValue(ShowTotalSizeProperty);
            set => SetValue(ShowTotalSizeProperty, value);
        }

        public static readonly DependencyProperty ShowUninstallProperty;
        public bool ShowUninstall {
            get => (bool)GetValue(ShowUninstallProperty);
            set => SetValue(ShowUninstallProperty, value);
        }

        public static readonly DependencyProperty CanUpdateProperty;
        public bool CanUpdate {
            get => (bool)GetValue(CanUpdateProperty);
            set => SetValue(CanUpdateProperty, value);
        }

        public static readonly DependencyProperty IsIconOnlyProperty;
        public bool IsIconOnly {
            get => (bool)GetValue(IsIconOnlyProperty);
            set => SetValue(IsIconOnlyProperty, value);
        }

        public PluginStateControl() {
            // Listens on the default messenger for PluginVm messages sent with the installed
            // token.
            Messenger.Default.Register<PluginVm>(this, PluginVm.IsInstalledToken, OnPluginInstalled);
        }

        /// <summary>
        /// The checks run in priority order: no plugin, incompatible, not installed, update
        /// available. None also means the plugin is installed and current.
        /// </summary>
        static PluginDeviceCompatibility ComputeState(PluginVm plugin, ComputeDeviceVm device) {
            if (plugin == null)
                return PluginDeviceCompatibility.None;
            // A device flagged IsBest is passed to IsCompatible as null instead of as itself.
            if(device?.IsBest == true)
                device = null;
            if(!plugin.IsCompatible(device))
                return PluginDeviceCompatibility.Incompatible;
            if(!plugin.IsInstalled)
                return PluginDeviceCompatibility.NotInstalled;
            if(plugin.IsUpdateAvailable)
                return PluginDeviceCompatibility.UpdateAvailable;
            return PluginDeviceCompatibility.None;
        }

        /// <summary>
        /// Wraps registration so each property needs one line. The metadata carries the default
        /// value and the optional change callback.
        /// </summary>
        static DependencyProperty Register<T>(string name, T defaultValue = default, PropertyChangedCallback callback = null) {
            return DependencyProperty.Register(name, typeof(T), typeof(PluginStateControl), new PropertyMetadata(defaultValue, callback));
        }

        void OnPluginInstalled(PluginVm plugin) {
            // The work is queued on the UI dispatcher before any dependency property is touched. A
            // null message refreshes every control, while a plugin refreshes only the control that
            // shows it.
            UIDispatcher.BeginInvoke(() => {
                if (plugin == Plugin || plugin == null)
                    Update();
            });
        }

        /// <summary>
        /// PropertyMetadata needs a static callback, so this one forwards to the instance Update.
        /// </summary>
        static void Update(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as PluginStateControl)?.Update();
        }

        void Update() {
            var plugin = Plugin;
            // With no plugin, the outputs keep their last values and are not reset.
            if (plugin == null)
                return;
            var device = Device;
            var state = ComputeState(plugin, device);
            // The error comes from a separate helper and ignores the dependency-based state
            // adjustments below.
            var error = PluginCompatibilityHelper.GetPluginDeviceCompatibilityError(plugin, device);
            long size = 0;
            ProgressItem progressItem;
            var plugins = PluginManagerWrapper.Instance.GetDependencies(plugin).ToList();
            if (plugins.Count == 0) {
                progressItem = plugin.InstallProgress;
                size = plugin.Size;
            } else {
                // The plugin itself is put first so that it counts in the merged progress and the
                // total size.
                plugins.Insert(0, plugin);
                var progress = new ProgressCollection("InstallAIPlugins");
                progressItem = progress;
                foreach (var plugin1 in plugins) {
                    // The progress weight is the size shifted right by 20 bits. For example,
                    // 52,428,800 bytes gives a weight of 50.
                    progress.Add(plugin1.InstallProgress, plugin1.Size >> 20);
                    size += plugin1.Size;
                }

                // Dependency state overrides ComputeState, except that Incompatible is kept.
                if (state != PluginDeviceCompatibility.Incompatible && plugins.Any(d => !d.IsInstalled))
                    state = PluginDeviceCompatibility.NotInstalled;
                else if (state != PluginDeviceCompatibility.Incompatible && plugins.Any(d => d.IsUpdateAvailable))
                    state = PluginDeviceCompatibility.UpdateAvailable;
            }
            State = state;
            Error = error;
            Progress = progressItem;
            // When the plugin is installed and current, Size shows what uninstalling would free.
            // Otherwise, with ShowTotalSize off, Size shows only the plugin's own size instead of
            // the dependency total.
            if (state == PluginDeviceCompatibility.None) {
                size = PluginManagerWrapper.Instance.GetUninstallSize(plugin);
            } else if(!ShowTotalSize) {
                size = plugin.Size;
            }
            Size = size;
        }
    }
}
