/*
 * View model for the page that lists the AI improver plugins and uninstalls them all at once. The
 * constructor starts Init without awaiting it, so Plugins stays empty until the plugin manager has
 * initialized and its plugins are copied in. Size is recomputed 50 ms after each PluginVm
 * install-state message. UninstallAllCommand can run only while no uninstall is in progress.
 */
using System;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using ImproveFiles.AI;
using ManagedInterfaces;
using BelsaTra.Utils;
using RSLogger;
using TormeraComponents.Utils;

namespace CytaRo.Options
{
    public class Page_AiImproversVm : PageBaseVm
    {
        public PluginCollection Plugins { get; } = new PluginCollection();
        public Page_AiImproversVm()
        {
            UninstallAllCommand = new RelayCommand(UninstallAll, () => !IsUninstalling);
            Init();
            Messenger.Default.Register<PluginVm>(this, PluginVm.IsInstalledToken, _ => DelayHelper.Delay(50, () => Notify(nameof(Size))));
        }

        /// <summary>
        /// Sums the sizes of the distinct packages required by uninstallable plugins, counting each
        /// shared package once and skipping packages with no local info. Example: plugins needing
        /// {A=10, B=5} and {A=10} give 15; an empty result gives 0.
        /// </summary>
        public long Size => Plugins
            .Where(t => t.CanUninstall)
            .SelectMany(t => t.Plugin.Core.RequiredPackages)
            .NotNull()
            .Distinct()
            .Select(p => PluginManagerWrapper.Instance.PluginManager.PackageManager.GetLocalPackageInfo(p))
            .NotNull()
            .ToList() is { Count: > 0 } packages 
            ? packages.Sum(p => p.Size) 
            : 0;

        public ICommand UninstallAllCommand { get; }

        private bool isUninstalling;

        public bool IsUninstalling
        {
            get => isUninstalling;
            private set => SetAndNotify(ref isUninstalling, value);
        }
        
        /// <summary>
        /// Runs as async void from the constructor, so failures cannot reach the caller and are
        /// only logged. Selected becomes the first plugin, or null when there are none.
        /// </summary>
        private async void Init()
        {
            try
            {
                var pluginManager = PluginManagerWrapper.Instance;

                await pluginManager.InitializeAsync();
                
                var c = Plugins;
                
                c.SetAll(pluginManager.Plugins);
                c.Selected = c.FirstOrDefault();
                c.UpdateRequired = pluginManager.UpdateRequired;
                c.RemoteVersion = pluginManager.RemoteVersion;
                c.LocalCompatibilityNumber = pluginManager.LocalCompatibilityNumber;
                c.RemoteCompatibilityNumber = pluginManager.RemoteCompatibilityNumber;
            }
            catch (Exception e)
            {
                RSLogManager.DefaultLogger.ErrorExt(e);
            }
        }

        public override void OnLoadSettings()
        {
        }

        /// <summary>
        /// The finally block clears IsUninstalling even when the uninstall throws, so the command
        /// becomes available again.
        /// </summary>
        private async void UninstallAll()
        {
            try
            {
                IsUninstalling = true;
                await PluginManagerWrapper.Instance.UninstallAll();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                IsUninstalling = false;
            }
        }
    }
}
