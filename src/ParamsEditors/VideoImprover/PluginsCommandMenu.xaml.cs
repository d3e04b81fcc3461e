/*
 * Backs a plugin context menu whose commands act on PluginVm items: toggle preview, install or
 * update, uninstall, and open the options dialog. Install and uninstall go through
 * PluginManagerWrapper, and the Loaded handlers write each item's header as size text through
 * GetPluginSizeConverter. Dependency properties expose flags for updates, cloud and preview items.
 */
using ImproveFiles.AI;
using ImproveFiles.VideoImprover;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.Linq;
using System.Windows;
using ManagedInterfaces;
using System.Windows.Input;
using CytaRo.Converters;

namespace CytaRo.ParamsEditors.VideoImprover
{
    /// <summary>
    /// Interaction logic for PluginsCommandMenu.xaml
    /// </summary>
    public partial class PluginsCommandMenu : CommandMenu
    {
        public PluginsCommandMenu()
        {
            // Commands are created before InitializeComponent because the properties are get-only
            // and raise no change notice, so XAML bindings must find them already set.
            TogglePreviewCommand = CmfCommandFactory.CreateArrayCommand<PluginVm>(p => p.IsPreviewEnabled = !p.IsPreviewEnabled);
            InstallOrUpdateCommand = CmfCommandFactory.CreateArrayCommand<PluginVm>(p => PluginManagerWrapper.Instance.InstallOrUpdateCommand.Execute(p), CanInstallOrUpdate);
            UninstallCommand = CmfCommandFactory.CreateArrayCommand<PluginVm>(p => PluginManagerWrapper.Instance.UninstallCommand.Execute(p));
            // Passes the window that holds this menu to the options dialog.
            OpenOptionsCommand = CmfCommandFactory.CreateArrayCommand<PluginVm>(p => PluginsParamsDialog.OpenDialog(p, Window.GetWindow(this)));
            InitializeComponent();
        }

        public ICommand TogglePreviewCommand { get; }
        public ICommand InstallOrUpdateCommand { get; }
        public ICommand UninstallCommand { get; }
        public ICommand OpenOptionsCommand { get; }

        /// <summary>
        /// Registered under the name IsUpdateAllowed with a default of true, so updates are offered
        /// unless the host turns them off.
        /// </summary>
        public static readonly DependencyProperty IsAllowedProperty =
            DependencyProperty.Register(nameof(IsUpdateAllowed), typeof(bool), typeof(PluginsCommandMenu), new FrameworkPropertyMetadata(true));

        public bool IsUpdateAllowed
        {
            get => (bool)GetValue(IsAllowedProperty);
            set => SetValue(IsAllowedProperty, value);
        }

        public static readonly DependencyProperty IsClouedEnabledProperty =
            DependencyProperty.Register(nameof(IsCloudEnabled), typeof(bool), typeof(PluginsCommandMenu), new PropertyMetadata(true));

        public bool IsCloudEnabled
        {
            get => (bool)GetValue(IsClouedEnabledProperty);
            set => SetValue(IsClouedEnabledProperty, value);
        }

        public static readonly DependencyProperty ShowPreviewItemsProperty =
            DependencyProperty.Register("ShowPreviewItems",
                typeof(bool),
                typeof(PluginsCommandMenu),
                new PropertyMetadata(true));

        public bool ShowPreviewItems
        {
            get => (bool)GetValue(ShowPreviewItemsProperty);
            set => SetValue(ShowPreviewItemsProperty, value);
        }

        /// <summary>
        /// Installing is offered whenever the plugin can be installed, while updating also needs
        /// IsUpdateAllowed.
        /// </summary>
        private bool CanInstallOrUpdate(PluginVm plugin)
        {
            return plugin.CanInstall || (plugin.CanUpdate && IsUpdateAllowed);
        }

        private void InstallItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is CommandMenuItem item && item.FirstRelatedItem is PluginVm plugin)
            {
                // The header shows the total download for the plugin plus its dependencies, so 300
                // MB and 900 MB give 1200 MB, shown as "1.17 GB".
                var plugins = new[] { plugin }.Concat(PluginManagerWrapper.Instance.GetDependencies(plugin)).ToList();
                var size = plugins.Sum(p => p.Size);
                item.Header = GetPluginSizeConverter.Convert(size);
            }
        }

        private void UninstallItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is CommandMenuItem item && item.FirstRelatedItem is PluginVm plugin)
            {
                // The uninstall size comes from the manager and uses the uninstall format key
                // instead of the default install one.
                var size = PluginManagerWrapper.Instance.GetUninstallSize(plugin);
                item.Header = GetPluginSizeConverter.Convert(size, "UpscaleVideo_Plugin_Uninstall_Format");
            }
        }
    }
}
