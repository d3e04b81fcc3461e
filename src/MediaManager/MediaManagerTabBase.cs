/*
 * Serves as the base UserControl for the media manager tabs and handles what they share. The
 * static constructor runs once per process: it hands the device manager its colour-index provider
 * and subscribes to plugin state changes. Each instance then hooks up external file drops,
 * visibility and Loaded. On Loaded, the control initializes its view model, syncs visibility and
 * calls the OnLoaded hook. It then waits for USB detection and may offer, once across all tabs, to
 * configure the primary device. Dropped files go to a playlist or to the drag-drop manager, with a
 * target type chosen by the kind of tab.
 */
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using CytaRo.MediaManager.Converters;
using CytaRo.MediaManager.DeviceConfig;
using MediaManager;
using MediaManager.BackgroundJobs;
using MediaManager.Model;
using MediaManager.TabCloud;
using MediaManager.TabHome;
using MediaManager.TabMae;
using MediaManager.TabMusic;
using MediaManager.TabPlaylists;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using static BelsaTra.RSControls.VirtualWrapPanelWithTilesAndLines;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using TabCloudVm = MediaManager.TabCloud.TabCloudVm;
using EditItemWindow = MediaManager.TabHome.EditItemWindow;
using IProgressUIControl = BelsaTra.Utils.IProgressUIControl;
using AudioPresetsWin = MediaManager.Dialogs.AudioPresetsWin;
using VideoPresetsWin = MediaManager.Dialogs.VideoPresetsWin;
using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TaskDialogCommonButtons = TaskDialogInterop.TaskDialogCommonButtons;
using TaskDialogSimpleResult = TaskDialogInterop.TaskDialogSimpleResult;

namespace CytaRo.MediaManager
{
    public class MediaManagerTabBase : UserControl
    {
        /// <summary>
        /// A failure inside the try block is logged and the type still initializes.
        /// DialogHelperGUI.Initialize sits outside the try, so its exceptions are not caught here.
        /// </summary>
        static MediaManagerTabBase()
        {
            DialogHelperGUI.Instance.Initialize();
            try
            {
                MoManager.Instance.DeviceManager.ColorIndexProvider = GetDeviceBrushConverter.ColorIndexProvider;
                PluginDialogsManager.Instance.PluginsViewModel.StateNotifier.AddListener(OnPluginStateChanged);
            }
            catch (Exception ex)
            {
                MoManager.Logger.Error($"Cannot initialize MediaManagerTabBase", ex);
            }
        }
        /// <summary>
        /// The default is an empty list; derived tabs override it to report their selection.
        /// </summary>
        public virtual IEnumerable<FileVm> SelectedFiles { get; } = new List<FileVm>();
        public MediaManagerTabBase()
        {
            AllowDrop = true;
            PreviewDrop += OnPreviewDrop;
            IsVisibleChanged += UserControl_IsVisibleChanged;
            Loaded += MediaManagerTabBase_Loaded;
        }

        /// <summary>
        /// This is null whenever DataContext is not a TabBaseVm, so each user checks it first.
        /// </summary>
        public TabBaseVm Vm => DataContext as TabBaseVm;

        /// <summary>
        /// The flag is static, so it is shared by all tab instances, and the Loaded handler prompts
        /// at most once per process.
        /// </summary>
        static bool askedUserToFixPrimaryDevice = false;

        static void DropInPlaylist(IEnumerable<string> files, bool createNew = false, UserPlaylist userPlaylist = null)
        {
            MoManager.Instance.DragDropManager.DropExternalFilesInPlaylist(files, createNew, userPlaylist);
        }

        protected void OnPreviewDrop(object sender, DragEventArgs e)
        {
            // While DragInfo.Instance is set, the drop belongs to the drag-drop manager's own drag
            // and is ignored here.
            if (DragDropManager.DragInfo.Instance != null)
            {
                return;
            }

            // A DataObject without a file drop list is ignored. Other data objects go on to
            // GetData, which may still yield null.
            if (e.Data is DataObject dataObject && !dataObject.ContainsFileDropList())
            {
                return;
            }
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files != null)
            {
                // On the playlists tab, the drop target decides the outcome. A playlist wrapper
                // receives the files only if it holds a UserPlaylist; any other playlist swallows
                // the drop. A list item tagged "NewBtn" creates a new playlist, and everything
                // else uses the default playlist drop.
                if (this is PlaylistsUserControl)
                {
                    if ((e.OriginalSource as FrameworkElement)?.DataContext is PlaylistWrapper pw)
                    {
                        if (pw.Playlist is UserPlaylist up)
                        {
                            DropInPlaylist(files, userPlaylist: up);
                        }
                        return;
                    }
                    if (e.OriginalSource is FrameworkElement fwe)
                    {
                        if (fwe.FindAncestor<WPFListBoxItem>() is WPFListBoxItem li)
                        {
                            if (li.Tag?.ToString() == "NewBtn")
                            {
                                DropInPlaylist(files, createNew: true);
                                return;
                            }
                        }
                    }
                    DropInPlaylist(files);
                    return;
                }
                else if (sender is MiniPlayer ml &&
                    ml.DataContext is MiniPlayerVm mpvm &&
                    mpvm.CurrentPlaylist is PlaylistVm up_h &&
                    up_h.Playlist is UserPlaylist up_1)
                {
                    // This branch is reached when the sender is a MiniPlayer whose current
                    // playlist wraps a UserPlaylist; the files go into that playlist.
                    DropInPlaylist(files, userPlaylist: up_1);
                    return;
                }
                else
                {
                    // The Music tab targets Music. A Mae tab targets Video for the Video tab type
                    // and Pics for Pics or any other type. Every other tab, including a
                    // MaeUserControl whose Vm is not a MaeTabVm, targets Ext.
                    RootDirectory.Types forcedTargetType;
                    if (this is MusicUserControl)
                    {
                        forcedTargetType = RootDirectory.Types.Music;
                    }
                    else if(this is MaeUserControl mae && mae.Vm is MaeTabVm maeVm)
                    {
                        forcedTargetType = maeVm.TabType switch
                        {
                            MaeTabVm.MaeTabType.Video => RootDirectory.Types.Video,
                            MaeTabVm.MaeTabType.Pics => RootDirectory.Types.Pics,
                            _ => RootDirectory.Types.Pics,
                        };
                    }
                    else
                    {
                        forcedTargetType = RootDirectory.Types.Ext;
                    }
                    MoManager.Instance.DragDropManager.DropExternalFiles(files, new CopyTargetInfo(null, forcedTargetType, null));
                }
            }
        }

        private async void MediaManagerTabBase_Loaded(object sender, EventArgs e)
        {
            // A null background is not hit-testable in WPF, so a transparent one lets the control
            // receive drops across its whole area.
            if (Background == null)
            {
                Background = Brushes.Transparent;
            }
            if (Vm == null)
            {
                return;
            }

            // The view model is initialized only once. IsVisible is copied afterwards so the Vm
            // starts with the current state, and later changes come through
            // UserControl_IsVisibleChanged.
            if (!Vm.IsInitialized)
            {
                await Vm.InitializeAsync();
            }

            Vm.IsVisible = IsVisible;

            // Derived tabs run OnLoaded after the Vm is ready but before the USB-detection wait
            // below.
            OnLoaded();

            await UsbMediaDetector.Instance.AwaitInitialization();
            // The comparison with != true covers both a missing primary device and one that is
            // offline. The flag is set before the dialog opens, so other tabs loading meanwhile do
            // not prompt again.
            if (MoManager.Instance.DeviceManager.PrimaryDevice?.IsOnline != true && !askedUserToFixPrimaryDevice)
            {
                askedUserToFixPrimaryDevice = true;
                AskUserToConfigurePrimaryDevice();
            }
        }

        public static void AskUserToConfigurePrimaryDevice()
        {
            // Answering Yes opens a modal 550 by 800 device-configuration dialog owned by the main
            // window; answering No does nothing.
            if (TaskDialog.Show(new TaskDialogOptions()
            {
                MainInstruction = GUIUtils.GetStringResource("DeviceConfig_ConfigurePrimaryDevice_MainInstruction"),
                Content = GUIUtils.GetStringResource("DeviceConfig_ConfigurePrimaryDevice_Content"),
                CommonButtons = TaskDialogCommonButtons.YesNo,
                MainIcon = TaskDialogIcon.Information,
            }).Result == TaskDialogSimpleResult.Yes)
            {
                WPFDialog wd = new WPFDialog();
                wd.Content = new DeviceConfigUserControl();
                wd.Width = 550;
                wd.Height = 800;
                wd.Style = GUIUtils.GetResource("Style_WpfDialog") as Style;
                GUIUtils.SetWindowOwner_MainWnd(wd);
                wd.ShowDialog();
            }
        }

        protected virtual void OnLoaded()
        {
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Vm != null)
            {
                Vm.IsVisible = IsVisible;
            }
        }

        /// <summary>
        /// The plugin list is fetched first, and the list passed to SetMoPlugins after the 100 ms
        /// delay is that earlier one.
        /// </summary>
        private static async void OnPluginStateChanged()
        {
            LogHelper.Logger.Info("OnPluginStateChanged");

            var allPlugins = PluginDialogsManager.Instance.PluginsViewModel.BusinessLogicBridge.GetAllMoPluginsList();
            await Task.Delay(100);
            MoManager.Instance.DeviceManager.SetMoPlugins(allPlugins);
        }
    }
}
