// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager
{
    public partial class MoManager
    {
        public static MediaManager.MoManager Instance { get; set; } = new MediaManager.MoManager();

        public static void ShowNotImplemented(string arg1)
        {
        }

        public static MediaManager.LoggerInfo Logger { get; set; } = new MediaManager.LoggerInfo();

        public object FileBrowserTabVm { get; set; }

        public TormeraMediaServer.TormeraMediaServerBusinessLogic TormeraMediaServerBusinessLogic { get; set; }

        public MediaManager.ReorganizeManager ReorganizeManager { get; set; } = new MediaManager.ReorganizeManager();

        public TormeraComponents.SearchProposal.ISearchProposalsHandler FbTabSearchProposalHandler { get; set; }

        public MediaManager.Anywhere.AnywhereBusinessLogic AnywhereBusinessLogic { get; set; } = new MediaManager.Anywhere.AnywhereBusinessLogic();

        public MediaManager.BackgroundJobs.BackgroundJobsManager BackgroundJobs { get; set; } = new MediaManager.BackgroundJobs.BackgroundJobsManager();

        public MediaManager.TabPlaylists.PlaylistsTabVm PlaylistsTabVm { get; set; } = new MediaManager.TabPlaylists.PlaylistsTabVm();

        public MediaManager.PlaylistsTabBusinessLogicInfo PlaylistsTabBusinessLogic { get; set; } = new MediaManager.PlaylistsTabBusinessLogicInfo();

        public MediaManager.DragDropManager DragDropManager { get; set; } = new MediaManager.DragDropManager();

        public MediaManager.MainVm MainVm { get; set; } = new MediaManager.MainVm();

        public TormeraComponents.SearchProposal.ISearchProposalsHandler MaeTabSearchProposalHandler_Podcasts { get; set; }

        public TormeraComponents.SearchProposal.ISearchProposalsHandler MaeTabSearchProposalHandler_Video { get; set; }

        public TormeraComponents.SearchProposal.ISearchProposalsHandler MaeTabSearchProposalHandler_Audio { get; set; }

        public MediaManager.Commands Commands { get; set; } = new MediaManager.Commands();

        public MediaManager.MiniPlayerVmInfo MiniPlayerVm { get; set; } = new MediaManager.MiniPlayerVmInfo();

        public MediaManager.DataProvider DataProvider { get; set; } = new MediaManager.DataProvider();

        public MediaManager.DeviceManager DeviceManager { get; set; } = new MediaManager.DeviceManager();

        public MediaManager.MusicTabVmInfo MusicTabVm { get; set; } = new MediaManager.MusicTabVmInfo();

        public void AddFiles(MediaFile[] fakes)
        {
        }

        public MediaManager.MusicOrganizerInfo MusicOrganizer { get; set; } = new MediaManager.MusicOrganizerInfo();
    }

    public partial class CustomMessenger
    {
        public string PrintRecipients()
        {
            return default;
        }
    }

    public partial class FileError
    {

        public FileError(MediaFile mediaFile)
        {
        }

        public FileError()
        {
        }

        public int Count { get; set; }
        public void DismissAllErrors()
        {
        }

        public object Type { get; set; }
    }

    public enum FileErrorTypes
    {
        None,
    }

    public partial interface IVideoMediaPlayer : GlobalPlayer.IMediaPlayer
    {
    }

    public partial class LoggerInfo
    {
        public void Error(string arg1, System.Exception ex)
        {
        }
    }

    public partial class MediaRootFolderSettings
    {

        public string Title { get; set; }
        public string LocalPath { get; set; }
    }

    public partial class MediaServerHistoryItem
    {
        public string DeviceName { get; set; }
    }


    public enum MessengerTokens
    {

        AddFiles,

        DeviceConfig,

        AskUserToConfigurePrimaryDevice,

        DeleteFiles,
        EditProperties,
    }

    public partial class MultiSelectionManager
    {
        public static MediaManager.MultiSelectionManager Instance { get; set; } = new MediaManager.MultiSelectionManager();

        public object IsChecked(object arg1)
        {
            return default;
        }

        public void RemoveFromCheckedList(System.Collections.Generic.IEnumerable<FileVm> selectedFiles)
        {
        }

        public void ClearCheckedList()
        {
        }

        public void AddToCheckedList(System.Collections.Generic.IEnumerable<FileVm> files)
        {
        }

        public MediaManager.MediaTracks MediaTracks { get; set; } = new MediaManager.MediaTracks();

        public MediaManager.CheckedFiles CheckedFiles { get; set; } = new MediaManager.CheckedFiles();

        private System.Action propertyChangedActions;

        public void IfPropertyChanged(System.Action arg1)
        {
            propertyChangedActions += arg1;
        }
    }

    public static partial class ObjectExtensions
    {
        public static void ClearSearchResults(this object source)
        {
        }

        public static void UploadSearchResults(this object source)
        {
        }

        public static void CopyFiles(this object source, System.Collections.Generic.IEnumerable<global::MediaManager.Model.FileBase> files, object device, object arg3)
        {
        }
    }

    public partial class ReorganizeCollectionMessage
    {

        public MediaManager.Model.MediaTypes MediaType { get; set; }

        public enum DialogResult
        {
            Cancel,
            AllFiles,
            SynchronizedFilesOnly,
            NoFiles,
            ApplyCurrentRule,
            ApplyDifferentRule,
        }

        public object Files { get; set; }

        public DialogResult Result { get; set; }
    }

    public partial class UsbMediaDetector
    {
        public static MediaManager.UsbMediaDetector Instance { get; set; } = new MediaManager.UsbMediaDetector();

        public System.Threading.Tasks.Task AwaitInitialization()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }


    public partial class Commands
    {
        public MediaManager.MusicTagsFromInternet MusicTagsFromInternet { get; set; } = new MediaManager.MusicTagsFromInternet();

        public System.Windows.Input.ICommand GetCopyToDeviceCommand(global::MediaManager.Model.Device device)
        {
            return default;
        }

        public MediaManager.ExitDuplicatesMode ExitDuplicatesMode { get; set; } = new MediaManager.ExitDuplicatesMode();

        public MediaManager.EnterDuplicatesMode EnterDuplicatesMode { get; set; } = new MediaManager.EnterDuplicatesMode();
    }

    public partial class DataProvider
    {

        public MediaManager.MediaFileVms MediaFileVms { get; set; } = new MediaManager.MediaFileVms();

        public MediaManager.FilesInfo4 GetFiles(string arg1)
        {
            return new MediaManager.FilesInfo4();
        }

        public MediaManager.ArtistsInfo2 Artists { get; set; } = new MediaManager.ArtistsInfo2();

        public System.Threading.Tasks.Task<bool> UploadOwnCollectionAsync(object arg1)
        {
            return System.Threading.Tasks.Task.FromResult(false);
        }

        public event System.EventHandler DataChanged;
        public System.Collections.Generic.IEnumerable<MediaFile> MediaFiles { get; set; } = new System.Collections.Generic.List<MediaFile>();

        public object GetVm(object bestLocalTrack)
        {
            return default;
        }
    }

    public partial class DeviceManager
    {

        public MediaManager.PrimaryDevice PrimaryDevice { get; set; }

        public MediaManager.DeviceConfig.IColorIndexProvider ColorIndexProvider { get; set; }

        public void TryDisableDevice(global::MediaManager.ViewModel.DeviceVm device)
        {
        }

        public System.Threading.Tasks.Task TryEnableDeviceAsync(global::MediaManager.ViewModel.DeviceVm device)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }



        public MediaManager.VmInfo Vm { get; set; } = new MediaManager.VmInfo();

        public MediaManager.AllDevicesInfo AllDevices { get; set; } = new MediaManager.AllDevicesInfo();

        public MediaManager.DeviceConfig.DeviceEditorVm DeviceEditorVm { get; set; } = new MediaManager.DeviceConfig.DeviceEditorVm();
        public event System.EventHandler DevicesChanged;

        public void SetMoPlugins(object allPlugins)
        {
        }
    }


    public partial class DragDropManager
    {

        public void DropExternalFiles(string[] files, BelsaTra.Utils.CopyTargetInfo arg2)
        {
        }
        public void DropExternalFilesInPlaylist(System.Collections.Generic.IEnumerable<string> files, bool createNew, MediaManager.Model.UserPlaylist userPlaylist)
        {
        }
    }

    public partial class MainVm
    {

        public MediaManager.TabPlaylists.PlaylistsTabVm PlaylistsTabVm { get; set; }

        public MediaManager.ProgressVm ProgressVm { get; set; } = new MediaManager.ProgressVm();

        public global::MediaManager.DeviceConfig.DeviceConfigVm DeviceConfigVm { get; set; } = new global::MediaManager.DeviceConfig.DeviceConfigVm();

        public global::MediaManager.TabMusic.MusicTabVm MusicTabVm { get; set; }

        public global::MediaManager.TabMae.MaeTabVm MaeTabVm_Audio { get; set; }

        public global::MediaManager.TabMae.MaeTabVm MaeTabVm_Podcasts { get; set; }
        public global::MediaManager.TabMae.MaeTabVm MaeTabVm_Video { get; set; }
    }

    public partial class MiniPlayerVmInfo
    {

        public MediaManager.ViewOptionsInfo3 ViewOptions { get; set; } = new MediaManager.ViewOptionsInfo3();
        public MediaManager.TabPlaylists.UserPlaylists UserPlaylists { get; set; } = new MediaManager.TabPlaylists.UserPlaylists();
    }

    public partial class PlaylistsTabBusinessLogicInfo
    {

        public void AddToPlaylist(MediaManager.Model.UserPlaylist userPlaylist, System.Collections.Generic.IEnumerable<MediaFile> arg2)
        {
        }

        public void ImportFile(string arg1)
        {
        }

        public MediaManager.MiniPlayerVmInfo2 MiniPlayerVm { get; set; } = new MediaManager.MiniPlayerVmInfo2();

        public MediaManager.Model.UserPlaylist CreateNewPlaylist(string playlistName = null)
        {
            return default;
        }
        public void DeletePlaylist(MediaManager.Model.UserPlaylist fakePlaylist)
        {
        }

        public void MovePlaylists(object arg1, MediaManager.Model.UserPlaylist playlist, bool arg3)
        {
        }

        public void ExportToFile(object current, string path)
        {
        }
    }

    public partial class ReorganizeManager
    {
    }


    public partial class AllDevicesInfo : System.Collections.Generic.List<MediaManager.Model.Device>
    {
    }

    public partial class AllPlaylists
    {
    }

    public partial class ArtistsInfo2 : System.Collections.Generic.List<MediaManager.ViewModel.ArtistVm>
    {
    }

    public partial class CheckedFiles : System.Collections.Generic.List<FileVm>
    {
    }


    public partial class FilesInfo4 : System.Collections.Generic.List<MediaFile>
    {
    }

    public partial class MediaFileVms : System.Collections.Generic.List<MediaFileVm>
    {
    }

    public partial class MediaTracks : System.Collections.Generic.List<MediaTrack>
    {
    }

    public partial class MiniPlayerVmInfo2
    {
        public MediaManager.CurrentPlaylist CurrentPlaylist { get; set; }
    }

    public partial class MusicOrganizerInfo
    {
        public void DeleteFiles(System.Collections.Generic.IEnumerable<MediaFile> arg1, bool arg2, bool arg3)
        {
        }
    }

    public partial class MusicTabVmInfo
    {
        public MediaManager.Commands Commands { get; set; } = new MediaManager.Commands();
    }

    public partial class MusicTagsFromInternet
    {
    }

    public partial class PrimaryDevice
    {
        public bool IsOnline { get; set; }

        public MediaManager.Collection Collection { get; set; } = new MediaManager.Collection();
    }

    public partial class ProgressVm
    {
        public TormeraBase.Progress.AutoIncrementProgressItem CurrentProgress { get; set; }
    }

    public partial class ViewOptionsInfo3
    {
        public bool IsMultipleSelectionEnabled { get; set; }
    }

    public partial class VmInfo
    {

        public MediaManager.EnabledDevices EnabledDevices { get; set; } = new MediaManager.EnabledDevices();

        public System.Collections.Generic.IEnumerable<object> VisibleDevices { get; set; } = new object[0];

        public MediaManager.DeleteCommand DeleteCommand { get; set; } = new MediaManager.DeleteCommand();

        public MediaManager.EditCommand EditCommand { get; set; } = new MediaManager.EditCommand();
        public MediaManager.PrimaryDevice PrimaryDevice { get; set; } = new MediaManager.PrimaryDevice();
    }

    public partial class CurrentPlaylist
    {
        public string Name { get; set; }
    }

    public partial class DeleteCommand
    {
        public void Execute(object arg1)
        {
        }
    }


    public partial class EditCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class EnabledDevices : System.Collections.Generic.List<MediaManager.ViewModel.DeviceVm>
    {
    }

    /// <summary>The removable devices that are plugged in.</summary>
    public partial class UsbDevicesView : System.Collections.ObjectModel.ObservableCollection<object>
    {
    }

    public partial class Collection
    {
        public System.Collections.Generic.IEnumerable<FileVm> Files { get; set; } = new System.Collections.Generic.List<FileVm>();
    }

    public partial class EnterDuplicatesMode
    {
        public void Execute(object track)
        {
        }
    }

    public partial class ExitDuplicatesMode
    {
        public void Execute(object track)
        {
        }
    }

    public partial class DirectoryInfo2
    {
        public object Exists { get; set; }
    }

}
