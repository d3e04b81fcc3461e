/*
 * Code-behind for the storage setup view of a device editor, working on the DeviceEditorVm held in
 * DataContext. On load it focuses the name box and later marks the audio and video rules as
 * loaded. For a new Android device whose audio and video base folders are both set, it also swaps
 * to the detected-folders panel. Clicking a folder-type entry asks for a folder and adds it to the
 * view model as a root directory of the matching type. ToggleVisibilities keeps the extra buttons
 * panel visible only while the detected-folders panel is not visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using BelsaTra.RSControls;
using MediaManager.DeviceConfig;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.Utils;
using TormeraComponents.Utils;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaction logic for StorageConfigUserControl.xaml
    /// </summary>
    public partial class StorageConfigUserControl
    {
        /// <summary>
        /// These are the folder kinds the user can pick. GetRootDirectoryType maps each one to a
        /// RootDirectory.Types value, and podcast_audiobook becomes Podcast.
        /// </summary>
        public enum FolderTypes
        {
            music, 
            video,
            podcast_audiobook,
            mixed
        }

        public StorageConfigUserControl()
        {
            InitializeComponent();

            // ItemsSource is set in code after InitializeComponent, which is when the named list
            // element exists.
            folderTypesList.ItemsSource = FolderTypesList;
        }

        /// <summary>
        /// Vm is null whenever DataContext is not a DeviceEditorVm.
        /// </summary>
        public DeviceEditorVm Vm => DataContext as DeviceEditorVm;
        public System.Collections.IList FolderTypesList { get; } = new List<FolderTypes>
        {
            FolderTypes.music,
            FolderTypes.video,
            FolderTypes.podcast_audiobook,
            FolderTypes.mixed
        };

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (NameTextBox.IsVisible)
            {
                // SelectAll is queued on the UI dispatcher, so it runs after the synchronous Focus
                // call below, once the box has focus.
                UIDispatcher.BeginInvoke(() => NameTextBox.SelectAll());
                NameTextBox.Focus();
            }
            // The IsLoaded flags are set later through DelayHelper.Delay rather than inside
            // Loaded, and only when both rule sets exist.
            DelayHelper.Delay(100, () =>
            {
                if (Vm.AudioRules != null && Vm.VideoRules != null)
                {
                    Vm.AudioRules.IsLoaded = true;
                    Vm.VideoRules.IsLoaded = true;
                }
            });
            // The swap needs both base folders filled, an Android device, and a device that is
            // still being added. In every other case the panels keep the visibility they already
            // have.
            if (!string.IsNullOrEmpty(Vm?.AudioRules.BaseFolder) && !string.IsNullOrEmpty(Vm?.VideoRules.BaseFolder))
            {
                if (Vm.Device.Type == DeviceTypes.Android_Device && Vm.IsNewDevice)
                {
                    ToggleVisibilities(detectFoldersSuccessContainer, folderConfigContainer);
                    mainTitle.Text = GUIUtils.GetStringResource("DeviceConfig_PhoneConnected");
                }
            }

            if (Vm.Device.Type == DeviceTypes.Media_Server)
            {
                mainTitle.Text = GUIUtils.GetStringResource("MediaOutputConfig_Title_MediaServer");
            }
        }

        private void Subfolders_Click(object sender, RoutedEventArgs e)
        {
            // Opens the subfolder configuration in a modal window, and ShowDialog blocks until
            // that window closes.
            StorageConfigWindow window = new StorageConfigWindow();
            window.Content = new MediaOutputConfigUserControl();
            window.ShowDialog();
        }
        
        private void WpdFoldersToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Each click swaps the two panels, so repeated clicks alternate between them.
            ToggleVisibilities(detectFoldersSuccessContainer, folderConfigContainer);
        }

        private void expertBtn_Click(object sender, RoutedEventArgs e)
        {
            // The swap happens only while the detected-folders panel is showing, so this button
            // never makes that panel visible again.
            if (detectFoldersSuccessContainer.IsVisible)
            {
                ToggleVisibilities(detectFoldersSuccessContainer, folderConfigContainer);
            }
        }
        
        /// <summary>
        /// toggles visibilites alternatively
        /// </summary>
        private void ToggleVisibilities(params FrameworkElement[] elements)
        {
            // Each element flips independently, so a swap of two panels relies on exactly one of
            // them being visible beforehand. For example, detected Visible and config Collapsed
            // become Collapsed and Visible.
            foreach (var element in elements)
            {
                element.Visibility = element.Visibility == Visibility.Visible
                    ? Visibility.Collapsed
                    : Visibility.Visible;
            }

            // The panel is found as a resource, not as a named element, and it is updated only
            // when that resource is a FrameworkElement.
            if (FindResource("AdditionalButtonsAreaPanel") is FrameworkElement additionalButtonsAreaPanel)
            {
                additionalButtonsAreaPanel.Visibility = detectFoldersSuccessContainer.Visibility == Visibility.Visible
                    ? Visibility.Collapsed
                    : Visibility.Visible;
            }
        }

        private void FolderTextBlock_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The clicked element's DataContext is the FolderTypes item it shows in the list.
            if (sender is FrameworkElement element && element.DataContext is FolderTypes folderType)
            {
                // The folder browser starts from the audio base folder, or from the video base
                // folder when the audio one is null. A null result adds nothing.
                string folder = FolderBrowserHelper.GetFolder(Vm.Device, Vm.AudioRules.BaseFolder ?? Vm.VideoRules.BaseFolder);
                if (folder == null)
                {
                    return;
                }

                RootDirectory.Types rootDirectoryType = GetRootDirectoryType(folderType);
                // Undefined comes only from a FolderTypes value that has no case, and the four
                // current members all have one.
                if (rootDirectoryType != RootDirectory.Types.Undefined)
                {
                    // GetRootDirectoryType is called again with the same input, which gives the
                    // same value as rootDirectoryType.
                    Vm.AddMediaFolder(new RootDirectory(folder, GetRootDirectoryType(folderType)));
                }
            }
        }

        private RootDirectory.Types GetRootDirectoryType(FolderTypes folderType)
        {
            switch (folderType)
            {
                case FolderTypes.music: return RootDirectory.Types.Music;
                case FolderTypes.video: return RootDirectory.Types.Video;
                // podcast_audiobook maps to Podcast only. RootDirectoryTypesToStringConverter
                // gives Podcast and Audiobook the same label.
                case FolderTypes.podcast_audiobook: return RootDirectory.Types.Podcast;
                case FolderTypes.mixed: return RootDirectory.Types.Mixed;
                default: return RootDirectory.Types.Undefined;
            }
        }

        private void folderTypesList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if(sender is System.Windows.Controls.ListBox listBox)
            {
                // Clearing the selection keeps every entry unselected, so clicks act only through
                // the mouse-up handler. If the nested event fires, setting null again does nothing
                // more.
                listBox.SelectedItem = null;
            }
        }
    }
}
