// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MOP
{
    public partial class UVItemViewModel
    {
        public enum ItemTemplateType
        {
            Empty,
            Category,
            MainCategory,
            Name,
            Text,
            SEPARATOR,
            MAE_CATEGORY,
            MAE_MAIN_CATEGORY,
            MAE_AV_CATEGORY,
            IMAGE,
            HEADER,
            Tag,
            AddTag,
            Action,
            File,
            Folder,
            Root,
            NORMAL,
        }

        public string ArtistUID { get; set; }
    }
}

namespace InplaceEditManager
{
    public partial class ListBoxEditItemFeature
    {
        public delegate void ListBoxEditItemModeEventHandler(object sender, InplaceEditManager.ListBoxEditItemModeEventArgs e);
    }
}

namespace MediaManager.DeviceConfig
{
    public partial class DeviceEditorVm
    {
        public partial class AddEditItem
        {
        }

        public partial class MediaSaveRulesVM
        {
            public int ErrorCount { get; set; }

            public string BaseFolder { get; set; }
            public MediaManager.Model.Device Device { get; set; }
        }
    }
}

namespace GlobalPlayer
{
    public partial class PlayList
    {
        protected virtual void playDisplayItem(SolneTor.ItemDisplayData displayItem, bool popUpVideoWindow, bool? next = null)
        {
        }
    }
}

namespace TormeraComponents.TormeraSync
{
    public partial class PlaylistsSynchronizer
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        /// <summary>The product's string table is absent: the key stands for its text.</summary>
        public static string GetStringResource(string key)
        {
            return key;
        }
    }
}

namespace MOP
{
    /// <summary>Where the music organizer library hands out its live business-logic objects; the host sets them.</summary>
    public static partial class MoTabHolder
    {
        public static bool ClickedOnAllItem { get; set; }
        public static MOP.IMoTabBusinessLogic MoTabBusinessLogic { get; set; }
        public static ManagedInterfaces.IMusicOrganizerManaged MusicOrganizerManaged { get; set; } = new MOP.KernelMusicOrganizerManaged();
        public static MOP.IMiniPlayerBusinessLogic MiniPlayerBusinessLogic { get; set; }
    }

    public partial interface IMoTabBusinessLogic
    {
        void onSelectedContextMenuItem(MOP.MoContextMenuItemViewModel item);
        void showStationInItemDisplay(string streamUID);
        bool hasSelAudioCutterDuplicate(System.Collections.IList items, out bool ac_modeIsActiveForSelection);
        void showFileInFolder(MOP.UVItemViewModel item);
        bool cutDuplicate(MOP.UVItemViewModel item, MOP.MoDuplicatesDialogViewModel viewModel, System.IntPtr wnd);
        void finishManagingDuplicates(bool applyDuplicatesChangesOnClosing, MOP.MoDuplicatesDialogViewModel viewModel);
        bool startManagingDuplicates(BelsaTra.Utils.MoDuplicatesDialogInput input, MOP.MoDuplicatesDialogViewModel viewModel);
        bool getAlbumCoverData(MOP.AlbumCoverViewModel viewModel);
        void setAlbumCover(object items, object cover);
        void browseArtist(string artist);
        void browseMaeCategory(string name);
        void browseTrack(string path);
    }

    public partial class KernelMoTabBusinessLogic
    {
        public void onSelectedContextMenuItem(MOP.MoContextMenuItemViewModel item) { }
        public void showStationInItemDisplay(string streamUID) { }
        public bool hasSelAudioCutterDuplicate(System.Collections.IList items, out bool ac_modeIsActiveForSelection) { ac_modeIsActiveForSelection = false; return false; }
        public void showFileInFolder(MOP.UVItemViewModel item) { }
        public bool cutDuplicate(MOP.UVItemViewModel item, MOP.MoDuplicatesDialogViewModel viewModel, System.IntPtr wnd) { return false; }
        public void finishManagingDuplicates(bool applyDuplicatesChangesOnClosing, MOP.MoDuplicatesDialogViewModel viewModel) { }
        public bool startManagingDuplicates(BelsaTra.Utils.MoDuplicatesDialogInput input, MOP.MoDuplicatesDialogViewModel viewModel) { return true; }
        public bool getAlbumCoverData(MOP.AlbumCoverViewModel viewModel) { return false; }
        public void setAlbumCover(object items, object cover) { }
        public void browseArtist(string artist) { }
        public void browseMaeCategory(string name) { }
        public void browseTrack(string path) { }
    }

    /// <summary>Which tag actions the organizer allows now.</summary>
    public partial class TagsMenuActionsState
    {
        public bool IsSwitchToEditModeEnabled { get; set; }
    }
}

namespace ManagedInterfaces
{
    public partial interface IMusicOrganizerManaged
    {
        MOP.TagsMenuActionsState getTagsMenuActionsState(BelsaTra.Utils.MoFunctionsLocation location);
        void getDuplicateFilesInfo(BelsaTra.RSControls.DuplicateFilesPathsInfo info);
        System.Collections.Generic.IEnumerable<string> getMusicCollectionGenresList();
        void onActiveTabStateChanged();
        bool setReviewedFlag(string path, bool reviewed);
        void cutTrack(string path);
    }
}

/// <summary>The music organizer's item shown in the item display: its files and their editable tags.</summary>
public partial class MoItemDisplayData : SolneTor.ItemDisplayData
{
    /// <summary>The global edit mode of the item display, kept by its model.</summary>
    public static bool IsInEditMode
    {
        get => SolneTor.GlobalItemDisplayDataModel.Instance.IsEditMode;
        set => SolneTor.GlobalItemDisplayDataModel.Instance.IsEditMode = value;
    }

    public bool IsVideo { get; set; }

    public System.Collections.Generic.List<MediaFileVm> Files { get; set; } = new System.Collections.Generic.List<MediaFileVm>();

    public MediaManager.ViewModel.MoEditableData EditableData { get; set; }
}

namespace BelsaTra.RSControls
{
    public partial class AbstractDynamicContentControl
    {
        /// <summary>Event form of UpdateView, for handlers of content-changed events.</summary>
        public void UpdateView(object sender, System.EventArgs e)
        {
            UpdateView();
        }
    }
}

namespace MediaManager
{
    /// <summary>A rule that says where the reorganizer puts the files of one media type on one device.</summary>
    public partial class ReorganizeRule
    {
        public string Name { get; set; }
    }

    public partial class ReorganizeManager
    {
        /// <summary>The rule for the device and media type; null while no rule is configured.</summary>
        public MediaManager.ReorganizeRule FindRule(object device, MediaManager.Model.MediaTypes mediaType, out object ruleSource)
        {
            ruleSource = null;
            return null;
        }
    }
}

namespace BelsaTra.Utils
{
    public static partial class MediaTypesExtension
    {
        /// <summary>The display name of the media type (the localisation is absent, so its name).</summary>
        public static string GetFriendlyName(this MediaManager.Model.MediaTypes mediaType)
        {
            return mediaType.ToString();
        }

        /// <summary>The display name of the category item type (the localisation is absent, so its name).</summary>
        public static string GetFriendlyName(this BelsaTra.Utils.CategoryItemTypes type)
        {
            return type.ToString();
        }
    }
}

namespace BelsaTra.Utils
{
    public static partial class IEnumerableExtensions
    {
        public static System.Collections.Generic.IEnumerable<T> NotNull<T>(this System.Collections.Generic.IEnumerable<T> source) where T : class
        {
            foreach (T item in source)
                if (item != null)
                    yield return item;
        }
    }
}

namespace NewArtistBrowser
{
    public partial class ArtistsDataProvider
    {
        /// <summary>The genre catalogue of the artist service; empty while no service answers.</summary>
        public static System.Collections.Generic.List<BelsaTra.ArtistBrowser.GenreItem> getAllGenresAndSuperGenres()
        {
            return new System.Collections.Generic.List<BelsaTra.ArtistBrowser.GenreItem>();
        }
    }
}

namespace BelsaTra.ArtistBrowser
{
    public partial class GenreItem
    {
        public string MajorGenre { get; set; }
    }
}

namespace TormeraComponents
{
    public partial class Podcast_LivingItemDisplayData : TormeraComponents.LivingItemDisplayData
    {

        public bool IsVideo { get; set; }

        public string PodcastUID { get; set; }
    }

    public partial class GlobalTrackItemDisplayData : SolneTor.ItemDisplayData
    {
    }

    public partial class TVProgram_LivingItemDisplayData : TormeraComponents.LivingItemDisplayData
    {
        /// <summary>The genre text shown for TV programs; the host sets it from its strings.</summary>
        public static string GENRE_TVProgram { get; set; }

        public bool IsLive { get; set; }
    }

    public partial class Radio_LivingItemDisplayData : TormeraComponents.LivingItemDisplayData
    {
    }

    public partial class ExternalUrlItemDisplayData : SolneTor.ItemDisplayData
    {
    }

    public partial class DvdRipperDisplayItem : SolneTor.ItemDisplayData
    {
    }
}

namespace SearchMusic
{
    public partial class SearchItemBase : SolneTor.ItemDisplayData
    {
    }
}

namespace ConverterItems
{
    public partial class ConverterTrack : SolneTor.ItemDisplayData
    {
    }
}


namespace Dashboard
{
    public partial class GlobalTrackItem : GlobalPlayer.PlayableItem
    {
    }
}

namespace TormeraComponents
{
    public partial class TVProgramsDataModel
    {
        public object ProgramDetailsView_ProgramUID { get; set; }
    }
}

namespace MOP
{
    public partial class KernelMoTabBusinessLogic
    {
        /// <summary>No device is known: the model stays empty, and the device menu opens on it.</summary>
        public bool updateDeviceConfigData(MOP.DeviceConfigDataModel deviceConfigDataModel) { return true; }
        public void showImportExportDetails() { }
        public void cancelImportExport() { }
        public void onCancelProgressOp() { }
        public System.Collections.Generic.List<MOP.UVItemViewModel> getRelatedItems(System.IntPtr ptr, System.Collections.Generic.List<MOP.UVItemViewModel> items) { return items; }
        public void onDeviceSelected(bool isFirstDevice, MOP.DeviceConfigItem deviceConfigItem) { }
        public void autotagMovie(object item) { }
        public BelsaTra.RSControls.CommandMenuFramework.ContextMenuInfo getContextMenuItems(System.IntPtr viewPtr, BelsaTra.RSControls.CommandMenuFramework.MenuItemListViewModel menuItems, BelsaTra.Utils.MoFunctionsLocation location, object cUVTreeNode, object arg5) { return null; }
        public bool PlayItem(object item) { return false; }
    }

    public partial class KernelMiniPlayerBusinessLogic
    {
        public bool updateDeviceConfigData(MOP.DeviceConfigDataModel deviceConfigDataModel) { return false; }
        public void showImportExportDetails() { }
        public void cancelImportExport() { }
        public void onCancelProgressOp() { }
        public System.Collections.Generic.List<MOP.UVItemViewModel> getRelatedItems(System.IntPtr ptr, System.Collections.Generic.List<MOP.UVItemViewModel> items) { return items; }
        public void onDeviceSelected(bool isFirstDevice, MOP.DeviceConfigItem deviceConfigItem) { }
        public void autotagMovie(object item) { }
        public BelsaTra.RSControls.CommandMenuFramework.ContextMenuInfo getContextMenuItems(System.IntPtr viewPtr, BelsaTra.RSControls.CommandMenuFramework.MenuItemListViewModel menuItems, BelsaTra.Utils.MoFunctionsLocation location, object cUVTreeNode, object arg5) { return null; }
    }
}

namespace GlobalPlayer
{
    public partial class PlayList
    {
        public bool CanShuffle { get; set; }
    }
}

namespace MediaManager.DeviceConfig
{
    public partial class PhysicalPluginDeviceIO : BelsaTra.Utils.DeviceIO
    {
    }
}

namespace MOP
{
    /// <summary>The organizer's items are what the player plays.</summary>
    public partial class UVItemViewModel : GlobalPlayer.PlayableItem
    {
    }

    public partial class DuplicateFilesViewData : MOP.UVListViewModel
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class MoDuplicatesDialogInput
    {
        /// <summary>The duplicates of the organizer's selected item.</summary>
        public MoDuplicatesDialogInput(MOP.UVItemViewModel item)
        {
            Item = item;
        }

        public MOP.UVItemViewModel Item { get; }
    }
}

namespace MediaManager.TabMae
{
    public partial class MaeTabVm
    {
        public enum MaeTabType
        {
            Pics,
            Podcasts,
            Video,
            Audio,
        }

        /// <summary>The category view model an element of the tab shows, or null.</summary>
        public static BelsaTra.Utils.CategoryVm GetCategoryVm(object dataContext)
        {
            return dataContext as BelsaTra.Utils.CategoryVm;
        }
    }
}

namespace MediaManager.ViewModel
{
    public enum MoColumns
    {
        None,
        Actions,
        PriceVideo,
        PriceMusic,
        BuyVideo,
        BuyMusic,
        SearchMusic,
        SpeedWikiAction,
        SpeedRating,
        ShowSyncStatus,
        CloudStatus,
        Autotag,
        TormeraArtist,
        Comment,
        TrackNumber,
        Name,
        Performer,
        Episode,
        Season,
        PublishedDate,
        Source,
        FolderPath,
        Size,
        BitrateAndStream,
        Resolution,
        RecordingDate,
        Quality,
        Duration,
        IdenticalMedia,
        ArtistSong,
        EpisodeNo,
        SeasonNo,
        SeriesTitle,
        TVNetwork,
        Countries,
        ProductionCompany,
        Writers,
        Producers,
        Directors,
        Actors,
        GroupCategory,
        Cover,
        Description,
        Year,
        TrackNo,
        Filename,
        TitleSuffix,
        Title,
        Artist,
        MediaFileType,
        Genre,
        ArtistsNames,
        AlbumArtist,
        Album,
        VideoGenres,
        Genres,
        FileError,
        ReleaseYear,
        Artist2,
        MediaType,
        CATEGORY,
        MEDIATYPE,
            Format,
        FormatString,
        Duplicates,
        EpisodeNumber,
        SeasonNumber,
        IsReviewd,
        ProductionCompanies,
        TagId,
}
}

namespace TormeraComponents.AutoTagging
{
    public enum ProgressDialogResultType
    {
        eOpenEdit,
        eOK,
        eNone,
    }
}

namespace MOP
{
    public partial class UVTreeViewModel
    {
        public MOP.UVItemListViewModel Items { get; set; } = new MOP.UVItemListViewModel();
    }

    public partial class UVItemViewModel
    {
        /// <summary>The item's tags while they are edited in place; null outside the edit mode.</summary>
        public MOP.UVEditableItem EditableItem { get; set; }
    }

    /// <summary>Which tags of an organizer item may be edited in place, and whether any changed.</summary>
    public partial class UVEditableItem
    {
        public bool IsTitleEditable { get; set; }
        public bool IsArtistEditable { get; set; }
        public bool IsAlbumEditable { get; set; }
        public bool IsAlbumArtistEditable { get; set; }
        public bool IsGenreEditable { get; set; }
        public bool IsYearEditable { get; set; }
        public bool IsTrackNumberEditable { get; set; }
        public bool IsFileNameEditable { get; set; }

        public bool Modified { get; set; }

        public bool IsModified()
        {
            return Modified;
        }

        /// <summary>Ends the edit: nothing is editable and nothing is modified.</summary>
        public void clear()
        {
            IsTitleEditable = IsArtistEditable = IsAlbumEditable = IsAlbumArtistEditable = false;
            IsGenreEditable = IsYearEditable = IsTrackNumberEditable = IsFileNameEditable = false;
            Modified = false;
        }
    }

    public partial class MoUIStateViewModel : ManagedInterfaces.BindableObject
    {
    }

    public partial class Filters : ManagedInterfaces.BindableObject
    {
    }

    public partial class MoTabViewModel
    {
        public MOP.Filters Filters { get; set; } = new MOP.Filters();

        public void resetNewTracks(bool arg1)
        {
        }
    }

    /// <summary>Times a layout pass for the product's profiler; here it only runs it.</summary>
    public static partial class ProfileHelper
    {
        public static T Profile<T>(string name, object owner, System.Func<T> action)
        {
            return action();
        }
    }
}

namespace BelsaTra.RSControls
{
    public partial class VirtualWrapPanelWithTilesAndLines
    {
        public bool HidePartialItems { get; set; }
    }
}

namespace BelsaTra.Utils
{
    public partial class ImageUtils
    {
        public static System.Windows.Media.Imaging.BitmapImage GetImageFromFile(string path, System.Windows.Media.Imaging.BitmapCreateOptions createOptions)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                return null;
            var image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            image.CreateOptions = createOptions;
            image.UriSource = new System.Uri(path, System.UriKind.Absolute);
            image.EndInit();
            return image;
        }
    }
}

namespace MOP
{
    public partial interface IMoTabBusinessLogic
    {
        ManagedInterfaces.TagsListViewModel getMovieTags(ManagedInterfaces.SearchInput searchInput);
        bool getFullMovieTags(ManagedInterfaces.TagsViewModel tags);
        void editMovieTags(System.IntPtr nativeTarget, ManagedInterfaces.TagsViewModel tags);
    }

    public partial class KernelMoTabBusinessLogic
    {
        public ManagedInterfaces.TagsListViewModel getMovieTags(ManagedInterfaces.SearchInput searchInput) { return null; }
        public bool getFullMovieTags(ManagedInterfaces.TagsViewModel tags) { return false; }
        public void editMovieTags(System.IntPtr nativeTarget, ManagedInterfaces.TagsViewModel tags) { }
    }
}

public partial class UserDevice
{
    public bool IsWindows { get; set; }
}

namespace MediaManager
{
    public static partial class YieldExtensions
    {
        /// <summary>The item as a sequence of one.</summary>
        public static System.Collections.Generic.IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }
    }
}

namespace MOP
{
    public partial class MiniPlayerItem : MOP.MiniPlayerBaseItem
    {
    }

    public partial class EditableItemInfo : InplaceEditManager.InplaceEditableItemDataModel
    {
    }
}

public partial class MediaFileVm
{
    /// <summary>The search plugin a search-result file came from.</summary>
    public string PluginName { get; set; }
}

namespace TormeraComponents
{
    public partial class EncodingProfilesDataModel
    {
        /// <summary>The meta profiles (quality presets) the menus offer; the host fills them.</summary>
        public System.Collections.Generic.IList<global::IMetaProfile> MetaProfilesList { get; set; } = new System.Collections.Generic.List<global::IMetaProfile>();

        /// <summary>The device categories with their video profiles.</summary>
        public System.Collections.Generic.IList<EncodingProfiles.ICategory> DeviceSpecificVideoProfileList { get; set; } = new System.Collections.Generic.List<EncodingProfiles.ICategory>();

        public global::IMetaProfile SelectedMetaProfile { get; set; }

        public void renameUserDefinedMetaProfile(global::IMetaProfile metaProfile)
        {
        }

        public void deleteUserDefinedMetaProfile(global::IMetaProfile metaProfile)
        {
            MetaProfilesList.Remove(metaProfile);
        }

        /// <summary>Saves the meta profile being edited; the host does the saving.</summary>
        public void saveCurrentTempMetaProfile(bool deleteTempProfileAnyway)
        {
        }
    }
}

namespace Capture
{
    /// <summary>
    /// The recording options a video session switches; each Switch stores the new state.
    /// </summary>
    public partial class VideoRecordingBase
    {
        public RecordingOptionValue<bool> IsForceFullHDEnabled { get; set; } = new RecordingOptionValue<bool>();
        public bool IsHighRecordingSpeedEnabled { get; set; }
        public double HighRecordingSpeedValue { get; set; }
        public RecordingOptionValue<bool> IsRecordingSurroundSoundEnabled { get; set; } = new RecordingOptionValue<bool>();
        public bool IsExpertOptionsEnabled { get; set; }
        public bool CanUseGPUEncoding { get; set; }
        public RecordingOptionValue<bool> IsUsingGPUEncodingEnabled { get; } = new RecordingOptionValue<bool>();
        public bool CanUseAdvancedSplitting { get; set; }
        public bool IsAdvancedSplittingEnabled { get; set; }
        public bool CanRecordVideoAsAudio { get; set; }
        public RecordingOptionValue<bool> IsRecordingVideoAsAudioEnabled { get; set; } = new RecordingOptionValue<bool>();
        public bool CanChangeForceFullHD { get; set; }
        public bool CanChangeRecordSurroundSound { get; set; }
        public bool IsFrameRateEnabled { get; set; }
        public RecordingOptionValue<SubtitleModes> SubtitleMode { get; set; } = new RecordingOptionValue<SubtitleModes>();
        public string SubtitleLanguages { get; set; }

        public bool SwitchForceFullHD(bool preselect, bool newValue) { IsForceFullHDEnabled = newValue; return true; }
        public bool SwitchRecordSurroundSound(bool preselect, bool newValue) { IsRecordingSurroundSoundEnabled = newValue; return true; }
        public bool SwitchRecordSubtitles(bool preselect, SubtitleModes subtitleMode, string subtitleLanguages) { SubtitleMode = subtitleMode; SubtitleLanguages = subtitleLanguages; return true; }
        public bool SwitchAdvancedSplitting(bool preselect, bool newValue) { IsAdvancedSplittingEnabled = newValue; return true; }
        public bool SwitchHighSpeedRecordingState(bool preselect, bool newValue) { IsHighRecordingSpeedEnabled = newValue; return true; }
        public bool SwitchHighSpeedRecordingValue(bool preselect, double newValue) { HighRecordingSpeedValue = newValue; return true; }
        public bool SwitchGPUEncoding(bool preselect, bool newValue) { IsUsingGPUEncodingEnabled.Value = newValue; return true; }
        public bool SwitchFrameRate(bool newValue) { IsFrameRateEnabled = newValue; return true; }
        public bool SwitchRecordVideoAsAudio(bool preselect, bool newValue) { IsRecordingVideoAsAudioEnabled = newValue; return true; }
    }
}

namespace TormeraCapture
{
    /// <summary>
    /// The video data model is the capture data model's ICaptureVideoDataModel.
    /// </summary>
    public partial class CaptureVideoDataModelBase : Capture.CommonAudioVideoDataModel, Capture.ICaptureVideoDataModel
    {

        public Capture.CbUpdate CbUpdate { get; set; }
        public System.Action giveFeedback { get { return base.giveFeedback; } set { } }
        public string LastSelectedSiteHintName { get; set; }
        public ManagedInterfaces.VideoSessionType LastSelectedSessionType { get; set; }
        public Capture.SiteHints SiteHints { get; set; } = new Capture.SiteHints();
        public Capture.FilteredItemsInfo FilteredItems { get; set; } = new Capture.FilteredItemsInfo();
        public bool IsTVRecordingStarted { get; set; }
        public object InfoBoxSettings { get; set; }
        public ManagedInterfaces.ICaptureVideoConfig Config { get; set; } = ManagedInterfaces.RSConfigWrapper.Instance.getCaptureVideoConfig();
        public Capture.IRecordScreenVideoSession RecordScreenManualVideoSession { get; set; }
        public Capture.IRecordScreenVideoSession RecordScreenAutoVideoSession { get; set; }
        public Capture.ISaveAllVideoSession SaveAllVideoSession { get; set; }
        public Capture.IPickVideoSession PickVideoSession { get; set; }
        private bool isNormalSubmode_ChooseSource;
        public bool IsNormalSubmode_ChooseSource { get { return isNormalSubmode_ChooseSource; } set { isNormalSubmode_ChooseSource = value; RaisePropertyChanged(nameof(IsNormalSubmode_ChooseSource)); } }
        public bool IsRecordingMode_Normal { get; set; }
        public BelsaTra.Utils.EVideoFilterType CurrentVideoFilter { get; set; }
        private bool canFilterVisibleItems;
        public bool CanFilterVisibleItems { get { return canFilterVisibleItems; } set { canFilterVisibleItems = value; RaisePropertyChanged(nameof(CanFilterVisibleItems)); } }
        public string SearchUrl { get; set; }
        public System.Collections.Generic.IEnumerable<Capture.SiteSessionInfo> GetCaptureSites() { return base.GetCaptureSites(); }
        public void SetNormalSubmodeView(CaptureVideoNormalSubmode normalSubmode) { IsNormalSubmode_ChooseSource = normalSubmode == CaptureVideoNormalSubmode.VIDEOSELECTION; }
        public void DownloadLink(string url, object arg2, bool bEncodeAudio) { }
        public void setCurrentVideoFilter(BelsaTra.Utils.EVideoFilterType currentFilterType) { CurrentVideoFilter = currentFilterType; }
        public void SetFilterText(string newText) { }
        public Capture.LinkDescription GetLinkDescription(string searchQuery) { return default; }
        public void SetActivePanel(Capture.ActiveVideoPanel itemsQueue, bool force) { ActivePanel = itemsQueue; }
        public void SetRecordingMode(Capture.CaptureVideoRecordingMode arg1) { }
        public bool CanStartRecording() { return ActiveSession == null; }

        Capture.QueuedMode Capture.ICaptureVideoDataModel.QueuedMode
        {
            get { return QueuedMode; }
            set { QueuedMode = (TormeraCapture.Shared.AudioVideoRecording.Model.VideoQueuedRecordingViewModel)value; }
        }

        Capture.VideoRecordingBase Capture.ICaptureVideoDataModel.VideoRecording
        {
            get { return VideoRecording; }
            set { VideoRecording = (TormeraCapture.VideoRecording)value; }
        }
    }

    public partial class VideoRecording : Capture.VideoRecordingBase
    {
    }
}

namespace TormeraCapture.Shared.AudioVideoRecording.Model
{
    /// <summary>The video model's queued mode: one kept object, read as the class's and as the interface's.</summary>
    public partial class VideoQueuedRecordingViewModel : Capture.QueuedMode
    {
    }
}

namespace TormeraComponents.TaskDialogs
{
    public partial class TaskDialog
    {
        /// <summary>Shows the message through the task dialog, owned by the given window.</summary>
        public static TaskDialogInterop.TaskDialogSimpleResult ShowMessage(string text, System.Windows.Window owner)
        {
            var result = Show(new TaskDialogInterop.TaskDialogOptions { Content = text, Owner = owner });
            return result != null ? result.Result : TaskDialogInterop.TaskDialogSimpleResult.Cancel;
        }
    }
}

namespace Capture
{
    public partial class Browsers : System.Collections.Generic.List<Capture.SiteHintBrowser>
    {
    }
}

public partial class VideoRecordingOperation
{
    public void StopRecordingOperation()
    {
    }
}

public partial class VideoSiteHintsSettingsManager
{
    public TormeraComponents.VideoSiteHintSettings ExtractSettings(string sourceName, bool arg2, bool arg3)
    {
        return ExtractSettings(sourceName);
    }
}

namespace Capture
{
    /// <summary>
    /// A recording option whose value the view models set in place.
    /// </summary>
    public partial class RecordingOptionValue<T>
    {
        public T Value { get; set; }

        public static implicit operator T(RecordingOptionValue<T> option)
        {
            return option.Value;
        }

        public static implicit operator RecordingOptionValue<T>(T value)
        {
            return new RecordingOptionValue<T> { Value = value };
        }
    }
}

namespace MediaManager.TabPlaylists
{
    public partial class PlaylistWrapper
    {
        /// <summary>The group the wrapped playlist is listed under.</summary>
        public HeaderTypes HeaderType { get; set; }

        public PlaylistVm PlaylistVm { get; set; }

        public object Playlist => PlaylistVm?.Playlist;
    }

    public partial class PlaylistVm
    {
        public ManagedInterfaces.EditableItems.IEditableData EditableData { get; set; }
    }
}

namespace MediaManager.TabMae
{
    public partial class MaeTabVm
    {
        public MaeTabType TabType { get; set; }

        public SelectionManager SelectionManager { get; } = new SelectionManager();
    }

    /// <summary>What is selected in a category tab.</summary>
    public partial class SelectionManager
    {
        public event System.Action HeaderPictureChanged;

        public System.Collections.Generic.List<FileVm> SelectedFiles { get; } = new System.Collections.Generic.List<FileVm>();

        public System.Collections.Generic.IEnumerable<FileVm> GetSelectedFiles(object filter)
        {
            return SelectedFiles;
        }

        public void OnHeaderPictureChanged()
        {
            HeaderPictureChanged?.Invoke();
        }
    }
}

namespace MediaManager
{
    public static partial class LogHelper
    {
        public static log4net.ILog Logger { get; } = log4net.LogManager.GetLogger("MediaManager");
    }
}

namespace BelsaTra.Utils
{
    /// <summary>A group of items under one key.</summary>
    public partial class GroupItem<T, TKey>
    {
        public TKey Key { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<T> Items { get; } = new System.Collections.ObjectModel.ObservableCollection<T>();
    }

    public static partial class ListBoxExtensions
    {
        /// <summary>The panel that lays out the items of the control (null before its template is applied).</summary>
        public static System.Windows.Controls.Panel GetItemsPanel(this System.Windows.Controls.ItemsControl itemsControl)
        {
            var presenters = GUIUtils.FindVisualChildren<System.Windows.Controls.ItemsPresenter>(itemsControl);
            var presenter = presenters.Count > 0 ? presenters[0] : null;
            if (presenter == null || System.Windows.Media.VisualTreeHelper.GetChildrenCount(presenter) == 0)
                return null;
            return System.Windows.Media.VisualTreeHelper.GetChild(presenter, 0) as System.Windows.Controls.Panel;
        }
    }
}

public partial class MediaFileVm
{
    /// <summary>The category the file is tagged with.</summary>
    public BelsaTra.Utils.CategoryVm Category { get; set; }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        /// <summary>The first visual descendant of type T that the predicate accepts, or null.</summary>
        public static T FindVisualDescendantByType<T>(System.Windows.DependencyObject element, System.Func<T, bool> predicate) where T : System.Windows.DependencyObject
        {
            return element == null ? null : DependencyObjectExtensions.FindVisualDescendantByType(element, predicate);
        }
    }
}

namespace ManagedInterfaces.EditableItems
{
    public partial class EditableData<T>
    {
        public T Value { get; set; }
    }
}

namespace MediaManager.ViewModel
{
    public partial class MoEditableData
    {
        public ManagedInterfaces.EditableItems.EditableData<string> Artist { get; } = new ManagedInterfaces.EditableItems.EditableData<string>();

        public ManagedInterfaces.EditableItems.EditableData<string> Album { get; } = new ManagedInterfaces.EditableItems.EditableData<string>();

        public ManagedInterfaces.EditableItems.EditableData<string> Genre { get; } = new ManagedInterfaces.EditableItems.EditableData<string>();
    }
}

public partial class MediaFile
{
    public bool IsAudio { get; set; }
}

namespace MediaManager.TabFileBrowser
{
    /// <summary>The files and directories of one device in the file browser.</summary>
    public partial class FbDeviceCollectionWrapper
    {
        public MediaManager.ViewModel.DeviceVm Device { get; set; }
    }
}

namespace ManagedConfig
{
    /// <summary>
    /// The last export target the user chose: stored as the menu index (-1: none) by the older
    /// menus, as the item's header by the newer ones.
    /// </summary>
    public struct LastUsedExportItemSetting
    {
        private readonly int index;
        private readonly string header;

        private LastUsedExportItemSetting(int index, string header)
        {
            this.index = index;
            this.header = header;
        }

        public static implicit operator LastUsedExportItemSetting(int index) => new LastUsedExportItemSetting(index, null);

        public static implicit operator LastUsedExportItemSetting(string header) => new LastUsedExportItemSetting(-1, header);

        public static implicit operator int(LastUsedExportItemSetting setting) => setting.header == null ? setting.index : -1;

        public static implicit operator string(LastUsedExportItemSetting setting) => setting.header;
    }
}

namespace ManagedInterfaces
{
    public partial interface IPluginManaged
    {
        /// <summary>The local path of the plugin's icon.</summary>
        string IconPath { get; }

        /// <summary>The address the plugin's icons are cached from.</summary>
        string UrlForIconsCache { get; }
    }
}

namespace MediaManager.TabPlaylists
{
    public partial class PlaylistsTabVm
    {
        public System.Collections.Generic.List<PlaylistVm> AllPlaylists { get; } = new System.Collections.Generic.List<PlaylistVm>();
    }

    public partial class PlaylistVm
    {
        public System.Collections.Generic.List<MediaFile> MediaFiles { get; } = new System.Collections.Generic.List<MediaFile>();
    }

    public partial class CommandsInfo
    {
        public System.Windows.Input.ICommand GetCopyToDeviceCommand(global::MediaManager.Model.Device device)
        {
            return default;
        }
    }

    /// <summary>A track of a user playlist: the playlist entry and its file.</summary>
    public partial class UserMediaTrack
    {
        public ManagedInterfaces.PlaylistEntry Entry { get; set; }
    }
}

namespace BelsaTra.ArtistBrowser
{
}

public partial class MediaFile
{
    /// <summary>The artist the library files the track under.</summary>
    public string ArtistToUse { get; set; }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTStreamItem
    {
        public string StationUID { get; set; }
    }
}

namespace Dashboard
{
    public partial class GlobalArtistItem
    {
        public bool IsLocalArtist { get; set; }

        public bool IsServerArtist { get; set; }
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTDataModel
    {
        public string MassRippingTitle { get; set; }

        public void SetStartStopButtonState_to_Stop()
        {
        }
    }
}

public partial class MediaFile
{
    public string ClipUid { get; set; }

    public bool IsMusic { get; set; }

    public bool IsMae { get; set; }

    public MediaFile Clone()
    {
        return (MediaFile)MemberwiseClone();
    }
}

namespace SolneTor
{
    public partial class FragmentToSkip
    {
        public bool isStartMomentKnown { get; set; }

        public bool isEndMomentKnown { get; set; }

        public EFragmentType type { get; set; }
    }
}

namespace ManagedInterfaces
{
    public partial class PlaylistDescription
    {
        public string GetUUID()
        {
            return UUID;
        }

        public string UUID { get; set; }
    }
}

namespace MediaManager
{
    public static partial class ListExtensions
    {
        /// <summary>Puts the items in random order; a negative seed takes a time-based one.</summary>
        public static void Shuffle<T>(this System.Collections.Generic.IList<T> list, int seed)
        {
            var random = seed < 0 ? new System.Random() : new System.Random(seed);
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                T item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }
    }
}

namespace TormeraComponents
{
    /// <summary>The item display of an item that plays live (a station, a TV program, a podcast episode).</summary>
    public partial class LivingItemDisplayData : SolneTor.ItemDisplayData
    {
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTBusinessLogic
    {
        public void StartRTListItemRipping(object items)
        {
        }

        public void UserStopRTItemRipping(System.Collections.Generic.List<string> streamUids)
        {
        }
    }
}

namespace GlobalPlayer
{
    public partial class PlayableItem
    {
        /// <summary>True when the other item is this very item.</summary>
        public bool isSamePlayableItem(object other)
        {
            return ReferenceEquals(this, other);
        }
    }
}

namespace Dashboard
{
    /// <summary>A visit of the dashboard in the view history.</summary>
    public partial class DashboardHistoryItem : TormeraComponents.ViewHistory.HistoryItem
    {
        public DashboardHistoryItem(ManagedInterfaces.TormeraTabViews tab) : base(tab)
        {
        }

        public string SearchText { get; set; }
    }
}
