/*
 * Debug page that configures and runs a local media server profile through the shared
 * business-logic object, under one fixed device id. The constructor makes a TormeraMediaServerVm
 * the DataContext, loads that id's settings and saves them when the load callback had to create
 * defaults. Buttons start or stop the server, the check box starts or stops the profile, and while
 * the page is visible a loop polls status every 3 seconds. Context-menu handlers edit the view
 * model's RootFolders, and Save copies them back into the settings, persists them, refreshes
 * status and requests a rescan.
 */
using CytaRo.Common;
using CytaRo.MediaManager;
using TormeraMediaServer;
using GalaSoft.MvvmLight.Threading;
using MediaManager;
using MediaManager.TabMediaServer;
using BelsaTra.RSControls.CommandMenuFramework;
using RSLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MediaManager.Model;
using ManagedInterfaces;

namespace CytaRo.DebuggingTool
{
    public partial class TormeraMediaServerConfigPage : UserControl
    {
        private static readonly IRSLogger logger = RSLogManager.GetLogger("TormeraMediaServerDebug");
        /// <summary>
        /// Fixed id under which the debug profile's settings are loaded and saved, and the Id of
        /// every Device this page sends to the business logic.
        /// </summary>
        private const string deviceId = "DebugServer";

        public TormeraMediaServerConfigPage()
        {
            var tmpDataContext = new TormeraMediaServerVm();
            tmpDataContext.MediaServerTabVm = BusinessLogic.Vm;

            DataContext = tmpDataContext;
            // DataContext is set first so the bindings built here find the view model, and so Vm,
            // a cast of DataContext, works in the lines below.
            InitializeComponent();

            var tmpCreatedNewCollection = false;

            // If Load calls the factory, the lambda records it so the settings it returned are
            // saved at once; when it does not, nothing is written.
            Vm.DeviceSettings = DeviceSettings.Load(deviceId, () =>
                {
                    tmpCreatedNewCollection = true;
                    return OnCreateTestCollection();
                });

            if (tmpCreatedNewCollection)
                Vm.DeviceSettings.Save();
        }

        

        public TormeraMediaServerVm Vm => (TormeraMediaServerVm)DataContext;


        /// <summary>
        /// A new Device is built on every read, taking its Name from the current settings, so
        /// DeviceSettings must already be loaded.
        /// </summary>
        private Device DebugDevice => new Device()
        {
            Id = deviceId,
            Name = Vm.DeviceSettings.Name,
        };

        public static TormeraMediaServerBusinessLogic BusinessLogic => MoManager.Instance.TormeraMediaServerBusinessLogic;

        
        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Runs on every visibility change; while the page is visible it refreshes, waits 3 seconds
        /// and repeats, and the loop ends at its next check once the page is hidden.
        /// </summary>
        private async void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // poll every few seconds 
            while (IsVisible)
            {
                Refresh();

                await System.Threading.Tasks.Task.Delay(3000);
            }
        }

        private async void Start_Click(object sender, RoutedEventArgs e)
        {
            // ShowConsole picks the start argument: "--console" when set, otherwise an empty
            // string.
            await BusinessLogic.StartServerAsync(Vm.ShowConsole ? "--console" : "");
        }

        private async void Stop_Click(object sender, RoutedEventArgs e)
        {
            await BusinessLogic.ShutdownServerAsync();
        }

        /// <summary>
        /// Callers do not await this; it refreshes server status, then sets IsTestCollectionEnabled
        /// from whether the debug profile is running, logging any exception so none escapes the
        /// async void.
        /// </summary>
        private async void Refresh()
        {
            try
            {
                BusinessLogic.RefreshStatus();
                Vm.IsTestCollectionEnabled = await BusinessLogic.IsRunningAsync(DebugDevice);
            }
            catch (Exception e)
            {
                logger.ErrorExt(e);
            }
        }

        /// <summary>
        /// Default profile with a new random Uuid and two root folders pointing at the current
        /// user's Music and Videos folders.
        /// </summary>
        static DeviceSettings OnCreateTestCollection()
        {
            logger.Info($"Creating default profile settings for {deviceId}");
            return new DeviceSettings {
                Id = deviceId,
                Uuid = Guid.NewGuid().ToString(),
                Name = "Tormera Debug Server", 
                RootFolders = new List<MediaRootFolderSettings>
                {
                    new MediaRootFolderSettings
                    {
                        Title = "Music", 
                        LocalPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)
                    },
                    new MediaRootFolderSettings
                    {
                        Title = "Videos",
                        LocalPath = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos)
                    }
                }
            };
        }


        private async System.Threading.Tasks.Task RequestRescan()
        {
            try
            {
                // A rescan is requested only while the server tab reports online; otherwise it is
                // skipped without error.
                if (BusinessLogic.Vm.IsOnline)
                    await BusinessLogic.RescanAsync(DebugDevice);
            }
            catch (Exception e)
            {
                logger.ErrorExt(e);
            }
        }

        /// <summary>
        /// Starting and stopping the debug profile follow the check box; a failure here is only
        /// logged.
        /// </summary>
        private async void TestCollection_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.Info($"Starting '{deviceId}'");
                await BusinessLogic.StartProfileAsync(DebugDevice);
            }
            catch (Exception exc)
            {
                logger.ErrorExt(exc);
            }
        }

        private async void TestCollection_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                logger.Info($"Stopping '{deviceId}'");
                await BusinessLogic.StopProfileAsync(DebugDevice);
            }
            catch (Exception exc)
            {
                logger.ErrorExt(exc);
            }
        }

        /// <summary>
        /// Acts only when the menu item's first related item is a root folder; the picker opens at
        /// its path with environment variables expanded, and cancelling changes nothing.
        /// </summary>
        private async void OnChangeFolder_Click(object sender, RoutedEventArgs e)
        {
            if (sender is CommandMenuItem tmpCommandMenuItem && tmpCommandMenuItem.FirstRelatedItem is MediaRootFolderSettings tmpMediaFolder)
            {
                var tmpDialog = new FileFolderDialog
                {
                    IsFolderPicker = true,
                    InitialDirectory = Environment.ExpandEnvironmentVariables(tmpMediaFolder.LocalPath),
                };
                if (tmpDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tmpMediaFolder.LocalPath = tmpDialog.SelectedPath;
                    await Save();
                }
            }
        }

        private async void OnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Removes every root folder among the related items, so a multi-selection deletes them
            // all; if sender is not a CommandMenuItem nothing is removed, but Save still runs.
            var tmpItemsToRemove = (sender as CommandMenuItem)?.RelatedItems.OfType<MediaRootFolderSettings>().ToList();
            tmpItemsToRemove?.ForEach(f => Vm.RootFolders.Remove(f));

            await Save();
        }

        private async void OnRename_Click(object sender, RoutedEventArgs e)
        {
            if (sender is CommandMenuItem tmpCommandMenuItem && tmpCommandMenuItem.FirstRelatedItem is MediaRootFolderSettings tmpMediaFolder)
            {
                // The folder's own title is left out of ExistingNames, so its current name is not
                // handed to the dialog as one already taken.
                var tmpNameDialog = new CytaRo.MediaManager.NameDialog() { CurrentName = tmpMediaFolder.Title, ExistingNames = Vm.RootFolders.Select(f => f.Title).Except(new[] { tmpMediaFolder.Title }) };
                if (tmpNameDialog.ShowDialog() == true)
                {
                    tmpMediaFolder.Title = tmpNameDialog.CurrentName;
                    await Save();
                }
            }
        }
        /// <summary>
        /// Two dialogs in turn: pick a folder starting at the Desktop, then name it, defaulting to
        /// the last path segment, e.g. C:\Media\Films gives Films; cancelling either adds nothing.
        /// </summary>
        private async void NewFolder_Click(object sender, RoutedEventArgs e)
        {
            var tmpFolderDialog = new FileFolderDialog
            {
                IsFolderPicker = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
            };
            if (tmpFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var tmpNameDialog = new CytaRo.MediaManager.NameDialog() { CurrentName = System.IO.Path.GetFileName(tmpFolderDialog.SelectedPath), ExistingNames = Vm.RootFolders.Select(f => f.Title) };
                if (tmpNameDialog.ShowDialog() == true)
                {
                    Vm.RootFolders.Add(new MediaRootFolderSettings {LocalPath = tmpFolderDialog.SelectedPath, Title = tmpNameDialog.CurrentName });
                    await Save();
                }
            }
        }

        /// <summary>
        /// The handlers edit RootFolders, so it is copied into the settings before saving; then
        /// status is refreshed without waiting and a rescan is requested, with any error logged.
        /// </summary>
        private async System.Threading.Tasks.Task Save()
        {
            try
            {
                Vm.DeviceSettings.RootFolders = Vm.RootFolders.ToList();
                Vm.DeviceSettings.Save();

                Refresh();
                await RequestRescan();
            }
            catch (Exception e)
            {
                logger.ErrorExt(e);
            }
        }
    }
    
    public class TormeraMediaServerVm : BindableObject
    {
        public MediaServerTabVm MediaServerTabVm { get; set; }

        private DeviceSettings deviceSettings;
        public DeviceSettings DeviceSettings
        {
            get { return deviceSettings; }
            set 
            {
                // Only when SetAndNotify reports a new value is RootFolders rebuilt from the new
                // settings, which replaces any unsaved edits in the collection.
                if (SetAndNotify(ref deviceSettings, value))
                {
                    RootFolders.Clear();
                    foreach (var tmpRootFolder in deviceSettings.RootFolders) RootFolders.Add(tmpRootFolder);
                }
            }
        }

        private bool isTestCollectionEnabled;
        public bool IsTestCollectionEnabled
        {
            get { return isTestCollectionEnabled; }
            set { SetAndNotify(ref isTestCollectionEnabled, value); }
        }

        private bool showConsole;
        public bool ShowConsole
        {
            get { return showConsole; }
            set { SetAndNotify(ref showConsole, value); }
        }

        public System.Collections.ObjectModel.ObservableCollection<MediaRootFolderSettings> RootFolders { get; } = new System.Collections.ObjectModel.ObservableCollection<MediaRootFolderSettings>();
    }
}
