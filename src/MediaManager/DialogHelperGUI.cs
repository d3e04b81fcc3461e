/*
 * Single shared helper that answers messenger requests from view models by opening WPF dialogs and
 * passing the user's answer back through the message object. Initialize must run before those
 * messages are sent; it registers the handlers once and sets up a nested helper that rebuilds the
 * storage-config window's content whenever the device editor's state changes. Reorganize requests
 * show either a three-choice task dialog or a file list window, depending on whether the message
 * carries files.
 */
using TormeraComponents.TaskDialogs;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TaskDialogCommonButtons = TaskDialogInterop.TaskDialogCommonButtons;
using TaskDialogSimpleResult = TaskDialogInterop.TaskDialogSimpleResult;
using CytaRo.MediaManager.DeviceConfig;
using GalaSoft.MvvmLight.Messaging;
using ManagedInterfaces;
using MediaManager;
using MediaManager.DeviceConfig;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using static BelsaTra.Utils.GUIUtils;

namespace CytaRo.MediaManager
{
    public class DialogHelperGUI
    {
        /// <summary>
        /// The private constructor leaves Instance as the only object, so the handlers are
        /// registered against one recipient.
        /// </summary>
        private DialogHelperGUI() { }

        public static DialogHelperGUI Instance { get; } = new DialogHelperGUI();

        private bool isInitialized;

        private readonly DeviceConfigHelper deviceConfigHelper = new DeviceConfigHelper();

        public void Initialize()
        {
            // Guards against registering every handler a second time, which would open each dialog
            // twice per message.
            if (isInitialized)
                return;
            isInitialized = true;

            deviceConfigHelper.Initialize();

            Messenger.Default.Register<ReorganizeCollectionMessage>(this, OnShowReorganizeDialog, false);

            Messenger.Default.Register<MoItemDisplayData>(this, MessengerTokens.EditProperties, m =>
            {
                SingleFileView.ShowSingleFileEditor();
            }, false);

            Messenger.Default.Register<EditPropertiesMessage>(this, MessengerTokens.EditProperties, m =>
            {
                if (m?.ItemDisplayData != null)
                {
                    var window = SingleFileView.ShowSingleFileEditor();

                    var tagsUserControl = window.tagsUserControl;
                    // The tags control's mode follows from whether the message carries edited tags
                    // at all.
                    tagsUserControl.IsOpenedFromTagsSearcher = (m.EditedTags != null); // if edited tags were provided we assume it was opened from TagsSearcher
                    if (m.MediaType.HasValue)
                        tagsUserControl.CurrentMediaType = m.MediaType.Value;

                    // The view model is initialized only when the editor has not already filled
                    // it, so data already loaded is not replaced.
                    if (tagsUserControl.Vm.EditableData == null) //on automatic search all these tags are initialized because tags searching is in OnCurrentlyEditedItemChanged
                        tagsUserControl.Vm.Initialize(m.ItemDisplayData);

                    // apply tags or subtitles
                    TagsCollection.ApplyTags(tagsUserControl.Vm.EditableData, m.EditedTags, true);

                    // select Tab  
                    if (m.CurrentTab.HasValue)
                    {
                        // IMatch picks the video or audio tab from IsVideo; any other tab value
                        // throws.
                        window.CurrentTab = m.CurrentTab.Value switch
                        {
                            EditPropertiesMessage.Tab.Tags => SingleFileView.TabTypes.Tags,
                            EditPropertiesMessage.Tab.IMatch => m.ItemDisplayData.IsVideo ? SingleFileView.TabTypes.VideoIMatch : SingleFileView.TabTypes.AudioIMatch,
                            EditPropertiesMessage.Tab.Subtitles => SingleFileView.TabTypes.Subtitles,
                            _ => throw new ArgumentOutOfRangeException()
                        };
                    }
                }
            }, false);

            Messenger.Default.Register<DeleteFilesMessage>(this, MessengerTokens.DeleteFiles, m =>
            {
                if (m != null)
                {
                    var deleteWindow = new DeleteWindow(m.Files);
                    // On cancel the message's file list is emptied, so anything reading it
                    // afterwards finds no files to delete.
                    if (deleteWindow.ShowDialog() != true)
                        m.Files.Clear();
                }
            }, false);

            // The chosen folder is written back into the message, replacing the path it carried.
            Messenger.Default.Register<BrowseFolderMessage>(this, m => m.FolderPath = DeviceConfig.FolderBrowserHelper.GetFolderPC(m.FolderPath));
            Messenger.Default.Register<GeneratePlaylistVm>(this, vm =>
            {
                if (vm != null)
                {
                    var generatePlaylistWindow = new GeneratePlaylistWindow(vm);
                    // A cancelled playlist dialog marks the view model invalid rather than
                    // returning a result.
                    if (generatePlaylistWindow.ShowDialog() != true)
                        vm.IsValid = false;
                }
            }, false);

            Messenger.Default.Register<object>(this, MessengerTokens.AskUserToConfigurePrimaryDevice, _ => MediaManagerTabBase.AskUserToConfigurePrimaryDevice(), false);
        }

        private void OnShowReorganizeDialog(ReorganizeCollectionMessage message)
        {
            // With no files in the message the user picks a scope; otherwise the files are shown
            // in their own window.
            if (message.Files == null)
            {
                var result = TaskDialog.Show(new TaskDialogOptions
                {
                    Title = GetStringResource("ReorganizeDlg_Title"),
                    MainInstruction = GetStringResource("ReorganizeDlg_MainInstruction"),
                    Content = GetStringResource("ReorganizeDlg_Content"),
                    CommonButtons = TaskDialogCommonButtons.Cancel,
                    CommandButtons = new string[]
                    {
                        GetStringResource("ReorganizeDlg_Option_AllFiles") + "\n" + GetStringResource("ReorganizeDlg_Option_MoveFilesWarning_SecondaryLine"),
                        GetStringResource("ReorganizeDlg_Option_SynchronizedFiles") + "\n" + GetStringResource("ReorganizeDlg_Option_MoveFilesWarning_SecondaryLine"),
                        GetStringResource("ReorganizeDlg_Option_NoFile"),
                    },
                });

                // Cancel is recorded first; a command button result read next overrides it.
                if (result.Result == TaskDialogSimpleResult.Cancel) message.Result = ReorganizeCollectionMessage.DialogResult.Cancel;
                // Command buttons map by their index in the array above: 0 is all files, 1
                // synchronized files only, 2 no files.
                switch (result.CommandButtonResult)
                {
                    case 0: message.Result = ReorganizeCollectionMessage.DialogResult.AllFiles; break;
                    case 1: message.Result = ReorganizeCollectionMessage.DialogResult.SynchronizedFilesOnly; break;
                    case 2: message.Result = ReorganizeCollectionMessage.DialogResult.NoFiles; break;
                }
            }
            else
            {
                var window = new ReorganizeFilesWindow(message);
                window.ShowDialog();
            }
        }

        /// <summary>
        /// helper to encapsulate all device config related stuff (window, methods)
        /// </summary>
        private class DeviceConfigHelper
        {
            /// <summary>
            /// Non-null only while OnShowDialog has the window open; state changes at other times
            /// are ignored.
            /// </summary>
            private StorageConfigWindow window;
            private static DeviceEditorVm DeviceEditorVm => MoManager.Instance.DeviceManager.DeviceEditorVm;

            public void Initialize()
            {
                Messenger.Default.Register<global::MediaManager.DialogMessage>(this, MessengerTokens.DeviceConfig, _ => OnShowDialog(), false);
                // Every change of CurrentState swaps the window's content for the new wizard step.
                PropertyChangedHelper.IfSpecificPropertyChanged(DeviceEditorVm, OnCurrentStateChanged, nameof(DeviceEditorVm.CurrentState));
            }

            private void OnCurrentStateChanged()
            {
                if (window == null)
                    return;

                // Footer, OK text and extra buttons are reset first so a previous step's settings
                // do not carry over.
                window.Footer = null;
                window.OkContent = GetStringResource("IDS_OK");
                window.AdditionalButtonsArea = null;

                UserControl content = null;
                switch (DeviceEditorVm.CurrentState)
                {
                    case DeviceEditorVm.States.UsbCloud:
                        content = new USBConfigUserControl();
                        window.Footer = content.FindResource("USBFooter");
                        window.OkContent = GetStringResource("IDS_NextStep");
                        break;

                    case DeviceEditorVm.States.PhoneCloud:
                        content = new CloudConfigUserControl();
                        window.Footer = content.FindResource("CloudFooter");
                        window.OkContent = GetStringResource("IDS_NextStep");
                        break;

                    case DeviceEditorVm.States.DeviceSettings:
                        var storageConfigUC = new StorageConfigUserControl();
                        // The Android footer is set only for Android devices; other device types
                        // keep the cleared footer.
                        if (DeviceEditorVm.Device.Type == DeviceTypes.AndroidDevice)
                            window.Footer = storageConfigUC.FindResource("AndroidFooter");  // when adding android device we need a path hint
                        window.AdditionalButtonsArea = storageConfigUC.FindResource("AdditionalButtonsAreaPanel") as FrameworkElement;
                        content = storageConfigUC;
                        break;

                    case DeviceEditorVm.States.LoginSettings:
                        content = new AccountConfigUserControl();
                        // When another wizard step follows, the OK button reads as a next step;
                        // otherwise it keeps the OK text.
                        if (DeviceEditorVm.Login.NextState != DeviceEditorVm.States.None)//if no wizard or last wizard step show Apply/Save button
                            window.OkContent = GetStringResource("IDS_NextStep");
                        break;

                    // The None state ends the wizard by closing the window, which lets ShowDialog
                    // in OnShowDialog return.
                    case DeviceEditorVm.States.None:
                        content = null;
                        window.Close();
                        break;
                }

                window.Content = content;
            }

            private void OnShowDialog()
            {
                try
                {
                    window = new StorageConfigWindow();
                    // Fills the window for the current state before it is shown, since no state
                    // change has fired yet.
                    OnCurrentStateChanged();
                    window.ShowDialog();
                }
                catch (Exception e)
                {
                    LogHelper.Error("Error in StorageConfigWindow", e);
                }
                // Cleared after the dialog ends, whether normally or by an error, so later state
                // changes leave the closed window alone.
                window = null;
            }
        }
    }
}
