// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils
{
    public partial class ActiveTagPollingBrokenOffHotKey : global::Utils.HotKey
    {

        public ActiveTagPollingBrokenOffHotKey(Capture.CaptureSession videoSession)
        {
        }
        public ActiveTagPollingBrokenOffHotKey()
        {
        }
    }

    public partial class ActiveTagPollingBrokenOnHotKey : global::Utils.HotKey
    {

        public ActiveTagPollingBrokenOnHotKey(Capture.CaptureSession videoSession)
        {
        }
        public ActiveTagPollingBrokenOnHotKey()
        {
        }
    }

    public partial class ActivityNotifier
    {
    }

    public enum ActivityStateType
    {
        Active,
    }

    public partial class AddMovieToQueueWizardModel
    {

        public void StopMonitoring()
        {
        }

        public void StartMonitoring()
        {
        }

        public void ResetItem()
        {
        }

        public void AddItem()
        {
        }

        public bool CanAddItem { get; set; }

        public bool IsTitleDetected { get; set; }

        public void ValidateUrl(object arg1)
        {
        }

        public bool ItemAlreadyAdded { get; set; }

        public string SuggestedTitle { get; set; }

        public bool IsEditingUrl { get; set; }

        public AddMovieToQueueWizardModel(Capture.ICaptureDataModel captureDataModel, TormeraCapture.Shared.AudioVideoRecording.Model.VideoQueuedRecordingViewModel videoQueuedRecording)
        {
        }
        public AddMovieToQueueWizardModel()
        {
        }

        public string Title { get; set; }
    }

    public partial class AirplayBusinessLogic
    {
        public static BelsaTra.Utils.AirplayBusinessLogic Instance { get; set; } = new BelsaTra.Utils.AirplayBusinessLogic();

        public bool useAirplayDevice(string deviceName)
        {
            return default;
        }
    }

    public partial class AirplayDataModel
    {
        public static BelsaTra.Utils.AirplayDataModel Instance { get; set; } = new BelsaTra.Utils.AirplayDataModel();

        public System.Collections.Generic.IEnumerable<string> getAllDevicesDisplayNames()
        {
            return new System.Collections.Generic.List<string>();
        }

        public string CurrentAirplayDevice { get; set; }
    }

    public enum AlbumDisplayModes
    {
        MM_GROUP_ALBUM_MODE_COVER_LARGE,
    }

    public partial class AlbumProposal
    {
        public object CoverPath { get; set; }

        public object Title { get; set; }

        public bool IsLocal { get; set; }

        /// <summary>The cover image loaded from CoverPath (a file path or URL).</summary>
        public System.Windows.Media.ImageSource CoverBitmap =>
            CoverPath is string path && path.Length > 0 ? new System.Windows.Media.Imaging.BitmapImage(new System.Uri(path, System.UriKind.RelativeOrAbsolute)) : null;

        public AlbumProposal(object title, object coverPath, bool isLocal)
        {
            Title = title;
            CoverPath = coverPath;
            IsLocal = isLocal;
        }

        public AlbumProposal()
        {
        }
    }

    public partial class AllChildren
    {
    }

    public partial class AlternativeQualityFormatList : System.Collections.Generic.List<TormeraComponents.AlternativeQualityFormat>
    {
        public static BelsaTra.Utils.AlternativeQualityFormatList ParseJson(string json)
        {
            return default;
        }
    }

    public enum ArtistBrowserZoomLevel
    {
        Maximum,
        Minimum,
        Middle,
    }

    public enum ArtistDisplayModes
    {
        MM_GROUP_ARTIST_MODE_COVER_SMALL,
        MM_GROUP_ARTIST_MODE_COVER_LARGE,
    }

    public partial class AttributeSettings
    {
        public enum AttributeType
        {
            Channels,
            GPUBitRate,
            AudioBitRate,
            VideoBitRate,
            FrameRate,
            FrameSize,
            Format,
        }

        public void SetVBRWithValueCache(bool? isChecked)
        {
        }

        public BelsaTra.Utils.AttributeSettings.AttributeType Type { get; set; }

        public object ModeSelection { get; set; }
    }

    public enum AudioChannelsType
    {
        Exact,
        Original,
    }

    public enum AudioContainer
    {
        Opus,
        Caf,
        Au,
        Aiff,
        Aac,
        Flac,
        Wav,
        Wma,
        M4a,
        Mp3,
        Ogg,
    }

    public partial class AudioDownloadingQueueViewModel
    {
        public Capture.IMergedObservableCollection<Capture.CapturedItem> MergedCollection { get; set; }
    }

    public partial class AudioRecordingOperation
    {

        public void StopRecordingOperation()
        {
        }
        public bool IsStarted { get; set; }
    }

    public partial class AutoCompleteTags_ManualTagsSearchDialog_DataModel
    {
    }

    public partial class AutoCompleteTags_NewTagsDialog_DataModel
    {

        public bool ShowOldTags { get; set; }

        public bool IsEditMode { get; set; }

        public bool IsCalledFromEditTagsDlg { get; set; }

        public bool IsNormalMode { get; set; }
        public void initTags(BelsaTra.Utils.PrimaryTags arg1, BelsaTra.Utils.PrimaryTags arg2)
        {
        }
    }

    public partial class AutoCompleteTags_SelectApplyTagsMethodDialog_DataModel
    {

        public AutoCompleteTags_SelectApplyTagsMethodDialog_DataModel(int arg1, int arg2, int arg3, int arg4, bool arg5)
        {
        }

        public AutoCompleteTags_SelectApplyTagsMethodDialog_DataModel()
        {
        }
        public int AnyTagsChangedCount { get; set; }
    }

    public partial class AutoCompleteTags_SelectTagSearchMethodDialog_DataModel
    {

        public AutoCompleteTags_SelectTagSearchMethodDialog_DataModel(int arg1)
        {
        }

        public AutoCompleteTags_SelectTagSearchMethodDialog_DataModel()
        {
        }
        public virtual bool HasFingerprintService { get; set; }
    }

    public enum AutoDetectionRange
    {
        Lossless_192000,
        Lossless_96000,
        Lossless_48000,
        Lossless_44100,
        Lossy_Better,
        Lossy_Low,
    }

    public partial class AutoTagging
    {

        public enum ApplyTagsMethodType
        {
        ApplyAllTags,
        ApplyTagsOnlyIfArtistUnchanged,
        OnlyCompleteMissingTags,
        Cancel,
        }

        public enum UseSingleFileResultType
        {
        UseWriteAndClose,
        SearchByArtistAndTitle,
        UseMethod,
        Cancel,
        }
        public enum TagsSearchMethodType
        {
        QuickComplete,
        TraditionalAutotag,
        IdentifyMusicAndFingerprint,
        Cancel,
        }
    }

    public enum BitRateType
    {
        KeepQuality,
        MaxBitRate,
        Exact,
        Original,
    }

    public partial class BroadcastBusinessLogic
    {
        public static void requestToServer(ServerRequestType eGoToParent, object parameter)
        {
        }
    }

    public partial class BroadcastItem
    {
        public TormeraComponents.TormeraConcept_SearchTerm getTormeraConcept()
        {
            return new TormeraComponents.TormeraConcept_SearchTerm(string.Empty);
        }
    }

    public partial class BroadcastLabelItem
    {
        public string TextWithoutCount { get; set; }
    }

    public partial class BroadcastViewDataModel
    {

        public BelsaTra.Utils.TilesInfo TilesInfo { get; set; } = new BelsaTra.Utils.TilesInfo();

        public string SearchText { get; set; }
        /// <summary>The podcast and TV tabs that App shows have their search.</summary>
        public bool isSearchAllowed()
        {
            return true;
        }

        public bool DisableComputeItemsSizeOnResize { get; set; }

        public BelsaTra.RSControls.VirtualWrapPanelWithTilesAndLines CurrentTilesItemsPanel { get; set; }
    }

    public partial class BrowserHelper
    {

        public static void OpenUrl(string targetUrl)
        {
        }
        public static void openUrl(string arg1, bool arg2)
        {
        }
    }

    public partial class CaptureEncodingProfileManager : EncodingProfileManagerBase
    {

        public void SaveAndRelease()
        {
        }

        public void ResetEncodingSettings(bool arg1)
        {
        }

        /// <summary>What opens the auto-qualities dialog (the library's own button that would call it is absent).</summary>
        public System.Action AutoConfigDialogAction { get; private set; }

        public void SetAutoConfigDialogAction(System.Action openEncodingAutoQualitiesDialog)
        {
            AutoConfigDialogAction = openEncodingAutoQualitiesDialog;
        }
        public void InitEncodingGroup(System.Collections.Generic.List<SolneTor.SourceType> coveredSources, string sourceKey)
        {
        }
    }

    public partial class CategoryGroup : GroupItem<MediaFileVm, CategoryVm>
    {
    }

    public enum CategoryItemTypes
    {
        AUDIO,
        VIDEO,
        ALL,
    }

    public partial class CategoryVm
    {
        public string Name { get; set; }

        public MediaManager.Model.MediaTypes MediaType { get; set; }

        public bool HasLoadMore { get; set; }

        public bool IsPodcast { get; set; }
        public string NavigationUid { get; set; }
    }

    public partial class ChangeConnectionStatusRequestEventArgs : System.EventArgs
    {

        public bool ShouldBeConnected { get; set; }
        public ManagedInterfaces.ILocalPlayerPluginManaged Plugin { get; set; }
    }

    public partial class ChromeCorrectionHelper
    {
        private static bool isSizeKnown;

        /// <summary>Places the window and gives it the rect's size.</summary>
        public static void SetWindowPosition(System.Windows.Window window, System.Windows.Rect newPos)
        {
            window.Left = newPos.X;
            window.Top = newPos.Y;
            window.Width = newPos.Width;
            window.Height = newPos.Height;
        }

        /// <summary>The windows' size is known from now on: they lay out their content again.</summary>
        public static void SetSizeKnown()
        {
            if (isSizeKnown)
                return;
            isSizeKnown = true;
            foreach (System.Windows.Window window in System.Windows.Application.Current.Windows)
                window.InvalidateMeasure();
        }

        public static bool IsSizeKnown()
        {
            return isSizeKnown;
        }

        /// <summary>The window's position and size.</summary>
        public static System.Windows.Rect GetWndRect(System.Windows.Window window)
        {
            return new System.Windows.Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight);
        }
        public static void Fix(System.Windows.Window arg1)
        {
        }
    }

    public partial class CmfCommandFactory
    {
        /// <summary>A command run once for each item of the T items it is given (one item or an array of them).</summary>
        public static System.Windows.Input.ICommand CreateArrayCommand<T>(System.Action<T> execute, System.Func<T, bool> canExecute = null)
        {
            return new BelsaTra.Utils.ArrayCommand<T>(execute, canExecute);
        }
    }

    public partial class ColumnTreeView : System.Windows.Controls.TreeView
    {
        public System.Windows.Controls.GridViewColumnCollection Columns { get; } = new System.Windows.Controls.GridViewColumnCollection();
    }

    public partial class ColumnTreeViewItem : System.Windows.Controls.TreeViewItem
    {
    }

    public partial class CommonFileDialogFolderChangeEventArgs : System.EventArgs
    {

        public bool Cancel { get; set; }
        public string Folder { get; set; }
    }

    public partial class ConfigurationItem
    {

        public string EncodingProfileName { get; set; }

        public int RecordingResolution { get; set; }

        public double RecordingSpeed { get; set; }
        public object TestingNumber { get; set; }
    }

    public partial class CopyTargetInfo
    {

        public CopyTargetInfo(object arg1, global::MediaManager.Model.RootDirectory.Types forcedTargetType, object arg3)
        {
        }
        public CopyTargetInfo()
        {
        }
    }

    public partial class CountInfo
    {

        public int CountNull { get; set; }
        public int Count { get; set; }
    }

    public partial class CreateAccountDialog
    {
        public static void CreateNewUserAndLogIn(System.Windows.Window optionsWindow, TormeraComponents.ITormeraLoginManager tormeraLoginManager)
        {
        }
    }

    public partial class CursorHelper
    {
        public static System.Windows.Input.Cursor CreateCursor(string arg1, int arg2, int arg3)
        {
            return default;
        }
    }

    public partial class CursorUtils
    {
        public static void ChangeCursor(System.Windows.FrameworkElement arg1, object zOOM)
        {
        }
    }

    public partial class DebugInfoHotKey : global::Utils.HotKey
    {

        public DebugInfoHotKey(Capture.CaptureSession videoSession)
        {
        }
        public DebugInfoHotKey()
        {
        }
    }

    public partial class DelayedTaskManager
    {

        private readonly System.Func<bool> stopRecording, delayedTaskCanceled, delayedTaskCompleted;

        /// <summary>Keeps the task's calls (the library's timer that would call them is absent).</summary>
        public DelayedTaskManager(System.DateTime stopTime, int secondsToStop, bool arg3, System.Func<bool> stopRecording, System.Func<bool> delayedTaskCanceled, System.Func<bool> delayedTaskCompleted, object arg7)
        {
            this.stopRecording = stopRecording;
            this.delayedTaskCanceled = delayedTaskCanceled;
            this.delayedTaskCompleted = delayedTaskCompleted;
        }

        public DelayedTaskManager()
        {
        }

        public System.Threading.Tasks.Task Run()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public BelsaTra.Utils.TickBox GetInternalTickBox()
        {
            return default;
        }
        public void Cancel(bool arg1)
        {
        }
    }

    public static partial class DependencyObjectExtensions
    {

        /// <summary>The first visual descendant of type T1 that the predicate accepts (depth first), or null.</summary>
        public static T1 FindVisualDescendantByType<T1>(this System.Windows.DependencyObject source, System.Func<T1, bool> predicate) where T1 : System.Windows.DependencyObject
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(source); i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(source, i);
                if (child is T1 match && predicate(match))
                    return match;
                var found = FindVisualDescendantByType(child, predicate);
                if (found != null)
                    return found;
            }
            return null;
        }


        public static object FindVisualAncestor(this System.Windows.DependencyObject source, System.Func<object, bool> arg1)
        {
            return default;
        }

        public static void AddHandler(this System.Windows.DependencyObject source, System.Windows.RoutedEvent executedEvent, System.Windows.RoutedEventHandler arg2, bool arg3)
        {
        }
    }

    public partial class DeviceIO
    {

        public System.Threading.Tasks.Task ClearDirectoriesCache()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public BelsaTra.Utils.DeviceInfo2 Device { get; set; } = new BelsaTra.Utils.DeviceInfo2();
        public BelsaTra.Utils.IDirectoryInfo GetDirectory(string rootPath)
        {
            return default;
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<BelsaTra.Utils.IDirectoryInfo>> GetDirectoriesAsync(string path, System.Threading.CancellationToken token)
        {
            return System.Threading.Tasks.Task.FromResult<System.Collections.Generic.IEnumerable<BelsaTra.Utils.IDirectoryInfo>>(new System.Collections.Generic.List<BelsaTra.Utils.IDirectoryInfo>());
        }
    }

    public static partial class DictionaryExtensions
    {
        public static bool TryAdd<TKey, TValue>(this System.Collections.Generic.Dictionary<TKey, TValue> source, TKey key, TValue value)
        {
            if (source.ContainsKey(key))
                return false;
            source.Add(key, value);
            return true;
        }
    }

    /// <summary>Keeps key/value pairs until they are cleaned out (in memory here).</summary>
    public partial class DictionaryStorage<T1, T2>
    {
        private readonly System.Collections.Generic.Dictionary<T1, T2> items = new System.Collections.Generic.Dictionary<T1, T2>();

        public void AddToStorage(T1 key, T2 value)
        {
            items[key] = value;
        }

        public System.Collections.Generic.Dictionary<T1, T2> GetAllItemsFromStorage()
        {
            return new System.Collections.Generic.Dictionary<T1, T2>(items);
        }

        public void CleanStorage()
        {
            items.Clear();
        }
    }

    public partial class DirectoryView
    {

        public string Name { get; set; }

        public bool IsAudioFolder { get; set; }

        public bool IsVideoFolder { get; set; }
        public BelsaTra.Utils.DeviceInfo4 Device { get; set; } = new BelsaTra.Utils.DeviceInfo4();

        public object FullPath { get; set; }

        public System.Collections.Generic.IEnumerable<FileVm> Files { get; set; }
    }

    public partial class DlgEditRecTimer
    {

        public void ShowDialog()
        {
        }

        public BelsaTra.RSControls.WPFWindow Owner { get; set; }
        public static BelsaTra.Utils.DlgType DlgType { get; set; } = new BelsaTra.Utils.DlgType();

        public DlgEditRecTimer(object edit, BelsaTra.Utils.RTRecordingTimerBusinessLogic recordingBusinessLogic)
        {
        }

        public DlgEditRecTimer()
        {
        }
    }

    public static partial class DoubleExtensions
    {
        public static double Clamp01(this double source)
        {
            return default;
        }
    }

    public partial class DownloadingQueueViewModel
    {

        public bool IsQueueEmpty { get; set; }

        public void StartTheQueueDownloading()
        {
        }

        public bool IsStartAllowedByPluginsLimitations()
        {
            return default;
        }

        public bool IsStartAllowedByInternetLimitations()
        {
            return default;
        }
        public void PauseTheQueueDownloading(bool arg1)
        {
        }

        public BelsaTra.Utils.QueueState GetQueueState()
        {
            return default;
        }
    }

    public enum DragDropPlaylistType
    {
        None,
        Copy,
        Move,
        none,
        Disabled,
        Moveable,
        Inside,
    }

    public partial class DuplicatesInfo
    {
        public static object IsInEditMode { get; set; }
    }

    public partial class DuplicatesRecodingDate
    {
    }


    public enum EMfcOptionsPages
    {
        REMOTECTRL_PAGE,
        DRM_WATCH_PAGE,
        DRM_BASE_PAGE,
        VIDEO_CAPTURE_PAGE,
        VIDEO_GENERAL_PAGE,
        FILE_MGMT_PAGE,
        TRACK_NAMING_PAGE,
        PLUGIN_MGMT_PAGE,
        SCHEDULER_PAGE,
        EXTERNAL_PLAYER_PAGE,
        EXTERNAL_SOURCES_PAGE,
    }

    public enum ESoundRecordingDataQuality
    {
        SearchingOnlineInfo,
        DetectingNewSong,
        NoDataReceived,
    }

    public enum EVideoFilterType
    {
        EVFT_CURRENTLY_CAPTURING,
        EVFT_WHOLE_FILE,
        EVFT_MOST_RCENT,
        EVFT_NONE,
    }

    public partial class EditTagCommand
    {

        public bool WasSameNewValue { get; set; }

        public object NewValue { get; set; }

        public BelsaTra.Utils.FilesInfo2 Files { get; set; } = new BelsaTra.Utils.FilesInfo2();
        public MediaManager.ViewModel.MoColumns MoColumn { get; set; }

        public static BelsaTra.Utils.EditTagCommand CreateNew(MediaManager.ViewModel.MoColumns column, object newValue)
        {
            return new BelsaTra.Utils.EditTagCommand { MoColumn = column, NewValue = newValue };
        }

        /// <summary>Writes the new value of the column into the tags of the files.</summary>
        public void Execute(System.Collections.IEnumerable files)
        {
        }
    }

    public partial class EncodingAutoQualitiesManager
    {

        public BelsaTra.Utils.ChangeViewModeCommand ChangeViewModeCommand { get; set; } = new BelsaTra.Utils.ChangeViewModeCommand();

        public void Reload(bool arg1)
        {
        }
        public void SaveSelectedSettings()
        {
        }
    }

    public enum EncodingMethodType
    {
        Unknown,
        DownloadLossy,
        DownloadOriginalContainerWithMetadata,
        ConverterLossless,
        GeneralLossless,
        ConverterLossy,
        GeneralLossy,
        PerSource,
        AutomaticOnInput,
        AutomaticOnAudio,
    }

    public partial class EncodingProfileHelper
    {
        public static double GetExpectedEncodingSizeInMB(object qualityProfile)
        {
            return default;
        }
    }

    public partial class EncodingProfileManagerBase
    {
    }

    public partial class EpisodesOrderDirectionType
    {
    }

    public partial class ErrorHelper
    {

        public static string GetDetailedError(BelsaTra.Utils.QueuePerformanceEstimation performanceEstimation)
        {
            return default;
        }
        public static string GetSimpleError(BelsaTra.Utils.QueuePerformanceEstimation performanceEstimation)
        {
            return default;
        }
    }

    public static partial class ExceptionExtensions
    {
        /// <summary>The exception's message, or with details its full text (inner exceptions and stack).</summary>
        public static string GetExceptionMessage(this System.Exception source, bool withDetails)
        {
            return withDetails ? source.ToString() : source.Message;
        }
    }

    public partial class ExceptionHelper
    {
        /// <summary>Runs the action; an exception it throws is written to the trace, not passed on.</summary>
        public static void Execute(System.Action arg1)
        {
            try
            {
                arg1();
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e);
            }
        }
    }

    public partial class ExpandedContent
    {
        public static void SetBinding(System.Windows.DependencyProperty widthProperty, System.Windows.Data.Binding arg2)
        {
        }
    }

    public partial class ExpandedPanel
    {
        public static void SetBinding(System.Windows.DependencyProperty topProperty, System.Windows.Data.MultiBinding multiBinding)
        {
        }
    }

    public partial class ExportPlaylistBusinessLogic
    {

        public void StartSearch()
        {
        }

        public void CancelSearch()
        {
        }

        public event System.EventHandler<BelsaTra.Utils.ChangeConnectionStatusRequestEventArgs> ConnectionStatusChangeRequested;
        public SearchMusic.ExportPlaylistDataModel DataModel { get; set; } = new SearchMusic.ExportPlaylistDataModel();

        public void SetTemplist(TormeraComponents.Templist.LogicalTemplist arg1, object currentTabSelection, bool canTrackBeDisplayedOnTwoLines)
        {
        }

        public bool Export(out string playlistId)
        {
            playlistId = default;
            return default;
        }
    }

    public partial class ExportPlaylist_ContextMenu
    {
        public static bool IsOpen { get; set; }
    }

    public partial class ExtendedFilterVm
    {
        /// <summary>Formats a file history step for the history column filter; the program sets it.</summary>
        public static System.Func<TormeraComponents.FileEditor.Video.FileHistory, string> GetHistoryMessage { get; set; }

        public void SetDetailsViewDescription(string filterText, MediaManager.ViewModel.MoColumns column)
        {
        }
    }

    public partial class FFMpegHelper
    {
        public static BelsaTra.Utils.VideoInfo GetVideoInfo(string arg1)
        {
            return new BelsaTra.Utils.VideoInfo();
        }
    }

    public enum FailReasons
    {
        AlreadyExists,
    }

    public partial class FbLoginDialog
    {

        public static void LogInWithFacebook(object arg1, System.Windows.Window optionsWindow, TormeraComponents.ITormeraLoginManager tormeraLoginManager)
        {
        }

        public string AccessToken { get; set; }

        public System.Windows.Forms.DialogResult ShowDialog()
        {
            return default;
        }

        public void SetReasonToAppear(string reasonToAppear_TokenExpired)
        {
        }

        public string Text { get; set; }
        public System.Windows.Forms.FormStartPosition StartPosition { get; set; }
    }

    public partial class Feedback
    {
        public static BelsaTra.Utils.Feedback Instance { get; set; } = new BelsaTra.Utils.Feedback();

        public void TriggerUserTriggeredFeedback()
        {
        }

        public static void InitInstance(object arg1)
        {
        }
    }

    public partial class FileAttribute
    {

        public object Value { get; set; }

        public object InitialValue { get; set; }
        public bool IsChanged { get; set; }
    }

    public partial class FileBrowserTabVm : BelsaTra.Utils.TabBaseVm
    {
        public BelsaTra.Utils.DefaultCollectionWrapper DefaultCollectionWrapper { get; set; }
    }

    public partial class FileCollectionChangedEventArgs : System.EventArgs
    {

        public System.Collections.Generic.IEnumerable<MediaFile> Files { get; set; } = new MediaFile[0];
        public bool AddedOrRemoved { get; set; }
    }

    public partial class FileEditor
    {
    }

    public partial class FileGroup<T>
    {

        public BelsaTra.Utils.ItemsInfo Items { get; set; } = new BelsaTra.Utils.ItemsInfo();
        public event System.EventHandler Updated;

        public BelsaTra.Utils.ItemDisplayDataInfo2 ItemDisplayData { get; set; } = new BelsaTra.Utils.ItemDisplayDataInfo2();

        public bool IsAllItem { get; set; }

        public BelsaTra.Utils.KeyInfo2 Key { get; set; } = new BelsaTra.Utils.KeyInfo2();
    }

    public partial class FileHashCache
    {
        public static bool ContainsHash(global::MediaManager.Model.Device device, object hash)
        {
            return default;
        }
    }

    public enum FileStates
    {
        NotAdded,
        Failed,
        Skipped,
        Copied,
        Copying,
        Waiting,
    }

    public partial class FileUtils
    {

        public static string GetFinalPath(string path)
        {
            return default;
        }
        public static object GetMd5(byte[] arg1)
        {
            return default;
        }

        public static object AssureValidName(string currentName)
        {
            return default;
        }

        public static string AssureValidPath(string arg1)
        {
            return default;
        }
    }

    public partial class FilesUtils
    {
        public static void openPath(string savePath)
        {
        }
    }


    public enum FrameRateType
    {
        MaxFrameRate,
        Exact,
        Original,
    }

    public partial class FramesManager
    {

        public System.Threading.Tasks.Task<string> GetFrameAsync(double time, double tolerance, System.Threading.CancellationToken token)
        {
            return System.Threading.Tasks.Task.FromResult<string>(null);
        }

        public bool IsInitialized { get; set; }

        public string SessionFolder { get; set; }
        public string GetExistingFrame(double time, double tolerance)
        {
            return default;
        }
    }

    public static partial class FrameworkElementExtensions
    {

        public static System.Windows.FrameworkElement XamlClone(this System.Windows.FrameworkElement source)
        {
            return source.XamlClone<System.Windows.FrameworkElement>();
        }

        public static T1 XamlClone<T1>(this System.Windows.FrameworkElement source) where T1 : class
        {
            return source == null ? null : System.Windows.Markup.XamlReader.Parse(System.Windows.Markup.XamlWriter.Save(source)) as T1;
        }


    }

    public partial class GUIUtils
    {

        public static System.Windows.Controls.Primitives.CustomPopupPlacementCallback placePopupBelowTargetWithShadow { get; set; }

        public static System.Windows.Controls.Primitives.CustomPopupPlacementCallback placePopupAboveTargetWithShadow { get; set; }

        public static System.Windows.Controls.Primitives.CustomPopupPlacementCallback placePopupRightAndBelowTarget { get; set; }

        public static System.Windows.Controls.Primitives.CustomPopupPlacementCallback placePopupBelowTarget { get; set; }

        public static System.Windows.Controls.Primitives.CustomPopupPlacementCallback placePopupRightAndAboveTarget { get; set; }

        public static System.Windows.Controls.Primitives.CustomPopupPlacementCallback placePopupAboveTarget { get; set; }

        public static double GetDoubleResource(string arg1, int arg2)
        {
            return default;
        }

        public static bool IsMouseOverWindow(BelsaTra.RSControls.WPFWindow arg1)
        {
            return default;
        }

        public static BelsaTra.Utils.LogicalAncestorByType FindLogicalAncestorByType<T1>(System.Windows.Controls.Button btn)
        {
            return default;
        }

        public static void SetMainIconToWindow(System.Windows.Window arg1)
        {
        }

        public static bool useWinXpStyleScaling { get; set; }

        public static void WmGetMinMaxInfo_AdjustedToWorkArea(System.IntPtr hwnd, System.IntPtr lParam)
        {
        }

        public static void RemoveAllStylesFromChildren(System.Windows.Controls.ListBoxItem v_lbi)
        {
        }

        public static object FindVisualRoot(System.Windows.FrameworkElement element)
        {
            return default;
        }

        public static System.Windows.Size MeasureString(System.Windows.Controls.TextBlock textBlock, string firstLineText)
        {
            return default;
        }



        public static System.Windows.Rect GetMyWorkArea(System.Windows.Window window)
        {
            return System.Windows.SystemParameters.WorkArea;
        }

        public static void PopWindowToFront(System.Windows.Window mainWindow)
        {
        }

        /// <summary>The bounds of the screen that the window is on.</summary>
        public static System.Windows.Rect GetMyScreen(System.Windows.Window internalRecordingWindow)
        {
            System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper(internalRecordingWindow).Handle).Bounds;
            return GenUtils.UnzoomRect(new System.Windows.Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height), sysDPI, true);
        }

        public static T1 FindName<T1>(string name, System.Windows.FrameworkElement scope) where T1 : class
        {
            return scope.FindName(name) as T1;
        }

        public static System.Windows.Rect GetElementWorkArea(System.Windows.FrameworkElement parentElement, double sizeZoomFactor)
        {
            return default;
        }

        /// <summary>The zoom the main window set as "appZoom"; 1 until it is set.</summary>
        public static double GetZoomFactor()
        {
            return System.Windows.Application.Current?.TryFindResource("appZoom") is double zoom ? zoom : 1.0;
        }

        /// <summary>The element or its nearest parent that passes the predicate (null when none does).</summary>
        public static object FindVisualAncestor(System.Windows.DependencyObject element, System.Func<object, bool> predicate)
        {
            for (var d = element; d != null; d = d is System.Windows.Media.Visual ? System.Windows.Media.VisualTreeHelper.GetParent(d) : System.Windows.LogicalTreeHelper.GetParent(d))
                if (predicate(d))
                    return d;
            return null;
        }

        public static object GetStringResourceWithDefaultValue(string arg1, string arg2)
        {
            return default;
        }

        public static object GetResource_NO_THROW(string arg1)
        {
            return default;
        }

        public static bool ExistsResource(string resourceKey)
        {
            return System.Windows.Application.Current?.TryFindResource(resourceKey) != null;
        }

        public static string GetFormatedStringResource(string arg1, string arg2)
        {
            return default;
        }


        /// <summary>The first element under the window (depth first) that passes the predicate; null when none does.</summary>
        public static object FindVisualDescendant(System.Windows.Window window, System.Func<object, bool> predicate)
        {
            var pending = new System.Collections.Generic.Stack<System.Windows.DependencyObject>();
            if (window != null)
                pending.Push(window);
            while (pending.Count > 0)
            {
                var d = pending.Pop();
                if (predicate(d))
                    return d;
                for (int i = System.Windows.Media.VisualTreeHelper.GetChildrenCount(d) - 1; i >= 0; i--)
                    pending.Push(System.Windows.Media.VisualTreeHelper.GetChild(d, i));
            }
            return null;
        }


        /// <summary>Whether the pointer lies inside the bounds of the shown element.</summary>
        public static bool IsMouseReallyOver(System.Windows.FrameworkElement fe)
        {
            if (fe == null || !fe.IsVisible)
                return false;
            var position = System.Windows.Input.Mouse.GetPosition(fe);
            return position.X >= 0 && position.Y >= 0 && position.X < fe.ActualWidth && position.Y < fe.ActualHeight;
        }

    }

    public partial class GenUtils
    {

        public static int ObjectToInt(object value)
        {
            if (value is string text)
                return int.TryParse(text, out int parsed) ? parsed : 0;
            return value is System.IConvertible ? System.Convert.ToInt32(value) : 0;
        }

        public static string[] GetDragFilePaths(System.Windows.IDataObject data)
        {
            return default;
        }

        public static string[] GetDragMOPFilePaths(System.Windows.IDataObject data)
        {
            return default;
        }

        public static string normalizeStationName4DirectLinks(string stationName)
        {
            return default;
        }

        /// <summary>The rect's size times the factor; its position too when the last argument is true.</summary>
        public static System.Windows.Rect ZoomRect(System.Windows.Rect wndRect, double zoomFactor, bool zoomPosition)
        {
            double positionFactor = zoomPosition ? zoomFactor : 1.0;
            return new System.Windows.Rect(wndRect.X * positionFactor, wndRect.Y * positionFactor, wndRect.Width * zoomFactor, wndRect.Height * zoomFactor);
        }
        /// <summary>The rect's size divided by the factor; its position too when the last argument is true.</summary>
        public static System.Windows.Rect UnzoomRect(System.Windows.Rect rect, double zoomFactor, bool zoomPosition)
        {
            return ZoomRect(rect, 1.0 / zoomFactor, zoomPosition);
        }
    }

    public enum GenreDisplayModes
    {
        MM_GROUP_GENRE_MODE_COVER_LARGE,
    }

    public partial class GlobalUtils
    {

        public static string GetAppDir()
        {
            return default;
        }

        public static string GetLocalAppDataFolder(string arg1, bool arg2)
        {
            return default;
        }

        /// <summary>The product's log folder (under the temp folder here), or its named subfolder.</summary>
        public static string GetLogFolder(string subFolder = null)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Logs");
            return subFolder == null ? folder : System.IO.Path.Combine(folder, subFolder);
        }
        public static BelsaTra.Utils.TormeraForeverGeneration TormeraForeverGeneration { get; set; } = new BelsaTra.Utils.TormeraForeverGeneration();

        public static object TempFolderBase { get; set; }
    }

    public static partial class GridExtensions
    {

    }

    public partial class Group
    {
        public System.Collections.Generic.IEnumerable<object> Categories { get; set; }

        public BelsaTra.Utils.TabButtonGroupType GroupType { get; set; }

        public bool IsGroupHeaderVisible { get; set; }
    }

    public partial class GroupTab
    {

        public GroupTab(BelsaTra.Utils.TabButtonGroupType ownerGroupType)
        {
            GroupType = ownerGroupType;
        }

        public bool IsGroupHeaderVisible { get; set; }

        public GroupTab()
        {
        }

        public string AdditionalGroupInfo { get; set; }

        public bool ShowAdditionalGroupInfo { get; set; }
        public BelsaTra.Utils.TabButtonGroupType GroupType { get; set; }
    }

    public partial class GroupedCategoriesCollection : SortedCollectionTs<GroupItem<MediaFileVm, CategoryVm>>
    {
        public BelsaTra.Utils.CategoryInfo Category { get; set; } = new BelsaTra.Utils.CategoryInfo();
    }

    public partial class GuiData
    {

        public double SizeY { get; set; }
        public double SizeX { get; set; }

        public double maxImageSize;
    }

    public partial class GuiUsageStats
    {
        public static BelsaTra.Utils.GuiUsageStats Instance { get; set; } = new BelsaTra.Utils.GuiUsageStats();

        public void applyUsageStatsToButtons(TormeraComponents.MainWndBase arg1)
        {
        }
    }

    public partial class HRESULT
    {
    }

    public partial class HWND
    {
        /// <summary>
        /// Windows' HWND_TOPMOST is the handle value -1, which SetWindowPos takes to put a window
        /// above all non-topmost windows; this stub leaves the property null.
        /// </summary>
        public static object HWND_TOPMOST { get; set; }
    }


    public partial class HighPerfCounterNET
    {

        public object TotalMillis()
        {
            return default;
        }

        public void Stop()
        {
        }

        public void Start()
        {
        }

        public HighPerfCounterNET(string arg1)
        {
        }
        public HighPerfCounterNET()
        {
        }
    }

    public partial class HookProc
    {

        /// <summary>The procedure the hook calls (the stand-in installs no hook: see User32.SetWindowsHookEx).</summary>
        public System.Func<int, System.IntPtr, System.IntPtr, System.IntPtr> Procedure { get; }

        public HookProc(System.Func<int, System.IntPtr, System.IntPtr, System.IntPtr> hookProc)
        {
            Procedure = hookProc;
        }
        public HookProc()
        {
        }
    }

    public partial class HookType
    {

        /// <summary>
        /// Windows gives each hook type a fixed integer id for SetWindowsHookEx; this stub leaves
        /// both low-level hook types null.
        /// </summary>
        public static object WH_MOUSE_LL { get; set; }
        public static object WH_KEYBOARD_LL { get; set; }

        /// <summary>
        /// Unlike the Windows WH_MOUSE hook id, this instance property of the stub starts null.
        /// </summary>
        public object WH_MOUSE { get; set; }
    }

    public partial interface IBroadcastTabView
    {

        void focus();
        void setSelectedItem(object item);
    }

    public partial interface ICommonConfig
    {

        bool ShowLegalWarning_SaveMusic { get; set; }
        bool ShowLegalWarning_SearchMusicRecord { get; set; }

        bool ShowLegalWarning_MusicWishes { get; set; }
    }

    public partial interface IDirectoryInfo
    {
        string Path { get; set; }

        bool TryCreateSubDirectory(object arg1, out BelsaTra.Utils.IDirectoryInfo newDirInfo);
    }

    public partial interface IDragDropPlaylist
    {

        void onPlaylistsDropOnListBox(string[] playlists, int targetIdx, bool isModeInside);

        void doSearchLinksDropOnListBox(byte[] memdata, int index, bool isMoveInside);

        void doFilesDropOnListBox(string[] paths, int index, bool isMoveInside);

        System.Windows.DataObject getDraggedDataObject();

        bool isDraggableItem(int index);

        BelsaTra.Utils.DragDropPlaylistType isDropEnabled(System.Windows.IDataObject data, int index);
        bool isDropAllowed(System.Windows.IDataObject data);
    }

    public static partial class IEnumerableExtensions
    {
        public static System.Collections.Generic.IEnumerable<string> NotNullOrEmpty(this System.Collections.Generic.IEnumerable<string> source)
        {
            return System.Linq.Enumerable.Where(source, text => !string.IsNullOrEmpty(text));
        }

        /// <summary>The index of the first element that the predicate accepts, or -1.</summary>
        public static int FindIndex<T>(this System.Collections.Generic.IEnumerable<T> source, System.Func<T, bool> predicate)
        {
            int index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                    return index;
                index++;
            }
            return -1;
        }
    }

    public partial interface IExportPlaylistFromContextMenu
    {

        TormeraComponents.Templist.LogicalTemplist CreateTemplist();
        bool CanTrackBeDisplayedOnTwoLines { get; }
    }

    public partial interface IFeaturesValidator
    {
    }

    public partial interface IFilterOptionsCfg
    {
        bool? IsFilterToAvoidArtists { get; set; }
    }

    public partial interface IGUITabSelector
    {
        void selectTab(ManagedInterfaces.TormeraTabViews tabSelection);
    }

    public partial interface IGlobalPlayerCLIHelper
    {

        bool ShowPageInScrollBrowser(string myName, string url);

        void SetGUIZoom(string myName, int ieZOOM);

        int GetScrollPos(string myName);

        int GetScrollMax(string myName);

        void SetExtraBorderColor(string myName, int arg2, int arg3, int arg4);

        void ActionAfterBrowserCreationFinished(string myName, System.Action handleBrowserCreationFinished);

        void ActionAfterBrowserScrollPositionChange(string myName, System.Action handleDocumentPositionChange);
        void ActionAfterBrowserScrollSizeChange(string myName, System.Action handleDocumentSizeChange);

        void ScrollToY(string myName, int newValue);
    }

    public partial interface IImpedimentQueueDataModel
    {
        void Init();
    }

    public partial interface IIncompatibleApplication
    {

        object ProcessName { get; set; }
        object FriendlyName { get; set; }

        BelsaTra.Utils.IncompatibleAppCriticality AudioRecordingCriticality { get; set; }

        BelsaTra.Utils.IncompatibleAppCriticality VideoRecordingCriticality { get; set; }
    }

    public partial interface IInternalRecordingShieldWindow
    {
    }

    public static partial class IListExtensions
    {
        /// <summary>The index of the last item that matches, or -1.</summary>
        public static int FindLastIndex<T>(this System.Collections.Generic.IList<T> source, System.Func<T, bool> match)
        {
            for (int i = source.Count - 1; i >= 0; i--)
            {
                if (match(source[i]))
                    return i;
            }
            return -1;
        }
    }

    public partial interface IMoConfig
    {

        void setDontShowWillDeleteLastDuplicateMsg(bool arg1);

        bool getDontShowWillDeleteLastDuplicateMsg();

        void setColumnTableCtrlColumnsConfig(string cfgId, string savedInfo);

        string getColumnTableCtrlColumnsConfig(string cfgId);

        void setColumnTableCtrlSortInfo(string cfgId, string cfgName, bool sortAscending);
        void getColumnTableCtrlSortInfo(string cfgId, out string cfgName, out bool sortAscending);
    }

    public partial interface IMultiPluginsOperations
    {
    }

    public partial interface IMusicUniverseViewPort
    {
    }

    public partial interface INavigateToSingleStationInterface
    {
    }

    public partial interface INewsRefresh
    {
        void RefreshNewsURLs();
    }

    public partial interface IOptionsPage : IUnmanagedDialogWrapper
    {
        BelsaTra.Utils.EMfcOptionsPages getType();
        bool cannotBeClosed(out string errMsg);
        void refresh();
    }

    public partial interface IPluginsOperationsManager
    {
    }

    public partial interface IProgressUIControl
    {
    }

    public partial interface IRadioBussinessLogic
    {
        BelsaTra.Utils.ManagedRadioBussinessLogic ManagedRadioBussinessLogic { get; set; }
    }

    public partial interface IRealDirectoryInfo
    {
        string LocalPath { get; set; }
    }

    public partial interface ITVBrowserPlayer
    {

        void setVolume(int volumePercent);

        void setMuted(bool muted);

        bool seekTo(double percent);

        void pauseOrResumePlaying();

        void updateTimeAndPosition(GlobalPlayer.PlayerDataModel playerDataModel, out bool playEnded);

        void setZoomInfo(BelsaTra.Utils.TVProgramsZoomInfo zoomInfo);

        void setZoomInState(bool zoomIn);

        void stop();
        bool play(string url);
    }

    public partial class ITimerWrapper
    {

        private System.Action scheduled;

        /// <summary>Runs the action once the UI is idle again, unless cancelled before.</summary>
        public void Schedule(System.Action closePopup)
        {
            scheduled = closePopup;
            UIDispatcher.BeginInvoke(() =>
            {
                var action = scheduled;
                scheduled = null;
                action?.Invoke();
            });
        }

        public void Cancel()
        {
            scheduled = null;
        }
        public static BelsaTra.Utils.ITimerWrapper Create(int arg1, bool arg2)
        {
            return new BelsaTra.Utils.ITimerWrapper();
        }
    }

    public partial interface IUnmanagedDialogWrapper
    {

        void destroyDialog();
        System.IntPtr createDialog(System.IntPtr handle);
    }

    /// <summary>A native dialog with nothing in it: an empty child window of the given parent.</summary>
    public partial class EmptyDialogWrapper : IUnmanagedDialogWrapper
    {
        private System.IntPtr hwnd;

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern System.IntPtr CreateWindowEx(int exStyle, string className, string windowName, int style, int x, int y, int width, int height, System.IntPtr parent, System.IntPtr menu, System.IntPtr instance, System.IntPtr param);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DestroyWindow(System.IntPtr hwnd);

        public System.IntPtr createDialog(System.IntPtr handle)
        {
            const int WS_CHILD = 0x40000000;
            hwnd = CreateWindowEx(0, "STATIC", string.Empty, WS_CHILD, 0, 0, 0, 0, handle, System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero);
            return hwnd;
        }

        public void destroyDialog()
        {
            DestroyWindow(hwnd);
            hwnd = System.IntPtr.Zero;
        }
    }

    public partial interface IVideoStickerFrame
    {

        bool IsVisible { get; set; }

        void Close();

        void SetTopmost();
        void Open();
    }

    public partial interface IVideoStickerHeader
    {
        bool IsDetached { get; set; }

        void Minimize();

        int Top { get; set; }

        int Left { get; set; }

        void RestorePosition();

        int GetScaledBackY(int arg1);

        int Height { get; set; }
        int Width { get; set; }
    }

    public partial class ImageCache
    {
        public static BelsaTra.Utils.ImageCache Instance { get; set; } = new BelsaTra.Utils.ImageCache();

        /// <summary>The local copy of an image; the stand-in downloads nothing, so there is none.</summary>
        public System.Threading.Tasks.Task<string> GetImagePathAsync(string iconUrl)
        {
            return System.Threading.Tasks.Task.FromResult<string>(null);
        }

        public System.Threading.Tasks.Task<System.Windows.Media.ImageSource> GetLocalOrServerImageAsync(string path)
        {
            return default;
        }

        /// <summary>Loads the image at the given address and hands it over.</summary>
        public void RequestImage(object imageUriString, System.Action<System.Windows.Media.Imaging.BitmapImage> arg2)
        {
            if (System.Uri.TryCreate(imageUriString?.ToString(), System.UriKind.Absolute, out System.Uri uri))
                arg2(new System.Windows.Media.Imaging.BitmapImage(uri));
        }
    }

    public partial class ImageUtils
    {

        public static System.Windows.Media.ImageSource GetPartOfImage(System.Windows.Media.Imaging.BitmapImage bmpImage, int x1, int y1, int x2, int y2)
        {
            return default;
        }

        public static System.Windows.Media.ImageSource GetImageFromFile(string localPath)
        {
            return default;
        }
        public static System.Windows.Media.Imaging.BitmapImage GetImageFromUrl(string imageURL)
        {
            return default;
        }
    }

    public partial class InAppAd
    {
        public BelsaTra.Utils.ButtonInfo2 Button { get; set; }
    }

    public partial class InAppAdCollection
    {

        public System.Collections.Generic.IEnumerable<BelsaTra.Utils.AdItem> Ads { get; set; } = new System.Collections.Generic.List<BelsaTra.Utils.AdItem>();

        public bool TriggerFileAdded { get; set; }

        public bool TriggerPlayback { get; set; }

        public double TriggerIdleSeconds { get; set; }
        public bool TriggerAppStart { get; set; }

        public BelsaTra.Utils.ButtonInfo2 IdleButton { get; set; }
    }

    public enum IncompatibleAppCriticality
    {
        Critical,
    }

    public partial class IncrementTracksNumber
    {
        public static bool IsChecked { get; set; }
    }





    public partial class InstallPackagesCommand
    {
        public enum ExecutionState
        {
        Completed,
        }

        public BelsaTra.Utils.InstallPackagesCommand.ExecutionState State { get; set; }
    }

    public partial class InternalRecordingShieldWindowViewModel
    {

        public bool IsEventsBlockPanelActive { get; set; }

        public bool IsShieldWindowActive { get; set; }

        public bool IsControlPanelActive { get; set; }
        public bool IsFullscreenActivated { get; set; }
    }

    public enum ItemRecordingState
    {
        Starting,
    }


    /// <summary>The order of the items of a broadcast list.</summary>
    public enum ItemsOrderType
    {
        IOT_Name,
        IOT_Popularity,
        IOT_Date,
    }

    public partial class JobExecutingDirectlyMessage
    {
        public ImproveFiles.ImprovementJobParent JobParent { get; set; }
    }

    public partial class JobRecordingSpeed
    {
        public static object Normal { get; set; }
    }

    public partial class JobsViewVm
    {
        public BelsaTra.Utils.ImprovementJobsView ImprovementJobsView { get; set; } = new BelsaTra.Utils.ImprovementJobsView();


        public bool ContainsUnpausableRunningJobs { get; set; }

        public void ReorderJobs(object sourceJobs, ImproveFiles.ImprovementJobParent targetJob, bool arg3)
        {
        }
    }

    public partial class KBDLLHOOKSTRUCT
    {
        public uint vkCode { get; set; }

        public BelsaTra.Utils.KBDLLHOOKSTRUCTFlags flags { get; set; }
    }

    public enum KBDLLHOOKSTRUCTFlags
    {
        /// <summary>
        /// In Windows, LLKHF_ALTDOWN is bit 0x20 of a low-level keyboard hook's flags. As the only
        /// member of this stub enum, it gets the value 0, so a bitwise test of flags against it
        /// always gives 0.
        /// </summary>
        LLKHF_ALTDOWN,
    }

    public partial class Kernel32
    {
        /// <summary>
        /// Windows' WinExec runs the given command line; this stub's empty body runs nothing and
        /// ignores both arguments.
        /// </summary>
        public static void WinExec(string cmdString, uint arg2)
        {
        }
    }

    public partial class KeyAction
    {

        public static object CancelInplaceEdit { get; set; }
        public static object ToggleInplaceEdit { get; set; }
    }

    public partial class LanguageItem
    {
        public System.Globalization.CultureInfo Language { get; set; }

        public LanguageItem(System.Globalization.CultureInfo c)
        {
            Language = c;
        }

        public LanguageItem()
        {
        }
    }

    public partial class LanguageSupport
    {

        public static System.Collections.Generic.List<string> Languages { get; set; } = new System.Collections.Generic.List<string>();

        public static bool IsCurrentLanguageEnglish { get; set; }
        public static bool IsCurrentLanguageGerman { get; set; }

        public static object CurrentLanguage { get; set; }
    }

    public enum LeftViewFilterType
    {
        ByTime,
        ByGenres,
        WithoutFilter,
    }

    public partial class LicenceTextBox
    {
        public static object NormalText { get; set; }
    }

    public partial class LicensePageVm
    {
    }

    public enum LinkType
    {
        Direct,
    }

    public partial class ListBoxBehaviors
    {

        // The list's scroll behaviour, kept on the list (either form of Autoscroll).
        private static readonly System.Windows.DependencyProperty AutoscrollProperty = System.Windows.DependencyProperty.RegisterAttached("Autoscroll", typeof(object), typeof(ListBoxBehaviors));

        public static void SetAutoscroll(System.Windows.DependencyObject listBox, BelsaTra.Utils.ListBoxBehaviors.Autoscroll autoscroll)
        {
            listBox.SetValue(AutoscrollProperty, autoscroll);
        }
        public enum Autoscroll
        {
        None,
        }

        public static BelsaTra.Utils.ListBoxBehaviors.Autoscroll GetAutoscroll(object listResults)
        {
            return ((System.Windows.DependencyObject)listResults).GetValue(AutoscrollProperty) is Autoscroll autoscroll ? autoscroll : default;
        }
    }

    public static partial class ListBoxExtensions
    {
        public static BelsaTra.RSControls.CommandMenuFramework.CommandMenu GetOverlayCommandMenu(this System.Windows.Controls.ListBox source)
        {
            return BelsaTra.RSControls.CommandMenuFramework.OverlayHelper.GetOverlayCommandMenu(source);
        }
    }

    public static partial class ListBoxItemExtensions
    {

    }

    public static partial class ListExtensions
    {    }

    public static partial class ListViewExtensions
    {


        public static BelsaTra.Utils.ListBoxEditItemFeatureInfo GetListBoxEditItemFeature(this System.Windows.Controls.ListView source)
        {
            return default;
        }
    }

    public partial interface LivingItemIndexHelper
    {
        int getLivingItemIndexInList(string uid);
    }

    public partial class LogLevels
    {

        public static object logMiddle { get; set; }

        public static object LogDebug { get; set; }

        public static object Debug { get; set; }

        public static object Level1 { get; set; }

        public static object INFO { get; set; }

        public static object logError { get; set; }

        public static object ERR_ADR { get; set; }

        public static object ll_NORMAL { get; set; }

        public static object Info { get; set; }

        public static object Warning { get; set; }

        public static object DETAIL_USER { get; set; }

        public static object ERROR { get; set; }

        public static object LogError { get; set; }

        public static object API { get; set; }

        public static object WARNING { get; set; }

        public static object logDEBUG { get; set; }

        public static object logERROR { get; set; }

        public static object logINFO { get; set; }

        public static object logALWAYS { get; set; }

        public static object Error { get; set; }

        public static object LOG_EXCEPTION { get; set; }

        public static object Errors { get; set; }
        public static object l5_error { get; set; }
    }

    public partial class Logger
    {

        public static BelsaTra.Utils.KernelLog kernelLog { get; set; } = new BelsaTra.Utils.KernelLog();

        public static BelsaTra.Utils.QaRadioLog qaRadioLog { get; set; } = new BelsaTra.Utils.QaRadioLog();
        private static readonly BelsaTra.Utils.Logger instance = new BelsaTra.Utils.Logger();

        public static BelsaTra.Utils.Logger Instance()
        {
            return instance;
        }

        public void DialogAPILog(object ll_NORMAL, string arg2)
        {
        }

        public void WriteLog(object l5_error, string arg2)
        {
        }
    }

    public partial class LogicalTrack
    {

        public static LogicalTrack CreateNew(object i)
        {
            return default;
        }

        public string Artist { get; set; }

        public string Title { get; set; }

        public object WishUID { get; set; }

        public LogicalTrack(string artist, string title, object wishUID)
        {
            Artist = artist;
            Title = title;
            WishUID = wishUID;
        }
        public LogicalTrack()
        {
        }
    }

    public partial class LoginHelper
    {
        public static void CleanCheckedHosts()
        {
        }
    }

    public partial class MOUSEHOOKSTRUCT
    {
        public BelsaTra.Utils.Win32Structures.POINT pt { get; set; }
    }

    public partial class MaeWrapPanel : System.Windows.Controls.Panel
    {

        public static BelsaTra.RSControls.VirtualWrapPanelWithTilesAndLines.ItemType GetItemType(object item, object viewMode)
        {
            return default;
        }
        public BroadcastViewsMode.ViewAs ViewMode { get; set; }
    }

    public partial class MainInstructionAndContent
    {
        public static BelsaTra.Utils.SeparatorInfo Separator { get; set; } = new BelsaTra.Utils.SeparatorInfo();

        public string Content { get; set; }

        public string MainInstruction { get; set; }

        public MainInstructionAndContent(string arg1, object dot)
        {
        }

        public MainInstructionAndContent()
        {
        }
    }

    public partial class MainWndCurtainHelper
    {

        public static void DestroyCurtain()
        {
        }
        public static void ShowCurtain()
        {
        }
    }

    public partial class MathUtils
    {
        public static bool AlmostEquals(int accurateSpeed, double selectedHighRecordingSpeedValue)
        {
            return default;
        }
    }

    public partial class MfcVideoHost
    {
        /// <summary>No TV player is waited for: the play runs at once.</summary>
        public static void delayFirstPodcastPlayInTormeraTVPlayer(System.Action arg1)
        {
            arg1();
        }
    }

    public partial class MoDuplicatesDialogInput
    {

        public MoDuplicatesDialogInput(string artist, string title, bool isVideo)
        {
        }

        public MoDuplicatesDialogInput(string path)
        {
        }
        public MoDuplicatesDialogInput()
        {
        }
    }

    public enum MoFunctionsLocation
    {
        MenuBar,
        VideoOverlay,
        MOP,
        Undefined,
        MiniPlayer,
    }


    public partial class MouseMessages
    {
        public static object WM_MOUSEMOVE { get; set; } = 0x0200;
    }

    public enum MouseModes
    {
        Cut,
        MovingInterval,
        Dragging,
        CutoutInterval,
        Position,
    }

    public partial class MovieAutotaggingParams
    {

        public System.IntPtr nativeTarget { get; set; }
        public bool autoSearch { get; set; }

        public bool isSkipTags { get; set; }

        public object isSaveTags { get; set; }

        public bool canEditTags { get; set; }

        public object searchInput { get; set; }

        public object targetName { get; set; }
    }

    public partial class MpFormatTrackInfo
    {
        public enum MpTextTypeStyle
        {
        Suffix_CollapsedPL,
        Suffix_DR_Auto_Skip,
        SecondaryText_NotUrgent,
        }
    }

    public partial class MpTrackInfo
    {
        public System.Collections.Generic.IEnumerable<BelsaTra.Utils.MpTrackInfoItem> MpTrackInfoList { get; set; }
    }

    public partial class MusicListBoxTracks
    {
    }


    public enum MusicUniverseItemSize
    {
        Smallest,
    }

    public partial class MyVirtualizingStackPanel
    {
        public void BringIntoView(int index)
        {
        }
    }

    public partial class NameHelper
    {
        /// <summary>The proposed name, numbered " (2)", " (3)"... until no existing name equals it.</summary>
        public static string GetProposedName(string proposedName, System.Collections.Generic.IEnumerable<string> existingNames, bool caseSensitive = false)
        {
            var comparer = caseSensitive ? System.StringComparer.Ordinal : System.StringComparer.OrdinalIgnoreCase;
            var names = new System.Collections.Generic.HashSet<string>(existingNames ?? new string[0], comparer);
            string name = proposedName;
            for (int i = 2; names.Contains(name); i++)
                name = proposedName + " (" + i + ")";
            return name;
        }
    }

    public partial class NameMessage
    {

        public void Execute(string currentName)
        {
        }

        public enum Types
        {
        RenamePlaylist,
        NewPlaylistName,
        }
        public string ProposedName { get; set; }

        public object Type { get; set; }
    }

    public partial class NameScopeHelper
    {
        public static void MergeNameScopeWithParent(object arg1)
        {
        }
    }


    public partial class NewSessionEventsArgs
    {
    }

    public partial class NewSessionRequestReason
    {
        public static object Debugging { get; set; }
    }

    public static partial class ObjectExtensions
    {
        public static int ObjectToInt(this object source)
        {
            return GenUtils.ObjectToInt(source);
        }

        public static bool ObjectToBool(this object source)
        {
            return GenUtils.ObjectToBool(source);
        }

        public static void ScrollToHorizontalOffset(this object source, double horizontalOffset)
        {
        }

        public static bool IsMouseReallyOver(this object source)
        {
            return default;
        }

        public static BelsaTra.Utils.WhereInfo2 Where(this object source, System.Func<object, bool> arg1)
        {
            return default;
        }

        public static object TranslatePoint(this object source, System.Windows.Point arg1, System.Windows.Controls.Grid shortRangeParent)
        {
            return default;
        }

        public static string[] ToArray(this object source)
        {
            return default;
        }

        public static void RefreshViews(this object source)
        {
        }

        public static void ResetRelatedItems(this object source)
        {
        }

        public static BelsaTra.Utils.FirstOrDefaultInfo FirstOrDefault(this object source)
        {
            return default;
        }

        public static System.Windows.Controls.Primitives.Popup GetAttachedPopup(this object source)
        {
            return source is System.Windows.DependencyObject d ? BelsaTra.RSControls.ToggleButtonUtils.GetAttachedPopup(d) : null;
        }

        public static void reportUsageStatistics_TabSwitched(this object source, ManagedInterfaces.TormeraTabViews newTabView)
        {
        }

        /// <summary>The kernel's critical operations (recording, burning): none runs without it.</summary>
        public static bool allowDisturbingCriticalOperations(this object source)
        {
            return true;
        }

        public static void finishProfilingAndDumpAllHcps(this object source)
        {
        }

        public static void AfterGuiIsDisplayed(this object source)
        {
        }

        public static bool checkExportAndTempFolders(this object source)
        {
            return default;
        }

        public static bool checkEllemexRegistration_TrialEnded(this object source)
        {
            return default;
        }

        public static string Get_WhatsNew_LinkFor_CurrenTab(this object source)
        {
            return default;
        }

        public static string Get_ShowTutorial_LinkFor_CurrenTab(this object source)
        {
            return default;
        }

        public static void OnPingError(this object source)
        {
        }

        public static void OnPingWarning(this object source)
        {
        }

        public static void InvokeHelp(this object source, object arg1)
        {
        }

        public static void onStopAllButtonClicked(this object source)
        {
        }

        public static void DumpAllHpcs(this object source, string arg1)
        {
        }

        public static void ResetAllHpcs(this object source, string arg1)
        {
        }

        public static void DumpHeapAllocs(this object source, string memoryStats)
        {
        }

        public static void reloadSkin(this object source)
        {
        }

        public static System.Collections.Generic.List<ManagedInterfaces.ZoomFactorStrings> getZoomFactorList(this object source)
        {
            return default;
        }

        /// <summary>The skins the product can show; the skin files are absent, so there are none.</summary>
        public static System.Collections.Generic.List<ManagedInterfaces.SkinFrameStrings> getAvailableSkinList(this object source)
        {
            return new System.Collections.Generic.List<ManagedInterfaces.SkinFrameStrings>();
        }

        public static bool IsAllowingDisturbingCO(this object source)
        {
            return default;
        }

        public static System.IntPtr HwndSourceHookHandler(this object source, System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled)
        {
            return default;
        }

        public static void processPowerBroadcast(this object source, int arg1)
        {
        }

        public static bool canExitTormera(this object source)
        {
            return default;
        }

        public static void exitTormera(this object source, bool arg1)
        {
        }

        public static bool ICE_AllowsTormeraStart(this object source)
        {
            return default;
        }

        public static void initKernel_OnMainWndLoaded(this object source)
        {
        }

        public static void Focus(this object source)
        {
        }

        public static void SetBusinessLogic(this object source, MusicTelevision.MusicTelevisionBusinessLogic businessLogic)
        {
        }

        public static void Apply(this object source)
        {
        }

        /// <summary>The current display list selects its previous playable item itself.</summary>
        public static object selectPreviousPlayableItem(this object source, GlobalPlayer.PlayableItem arg1)
        {
            return (source as GlobalPlayer.PlayList)?.selectPreviousItem(arg1, true);
        }

        /// <summary>A list's own selection becomes the current display item.</summary>
        public static void applyNewSelectionToItemDisplay(this object source)
        {
            if (source is GlobalPlayer.PlayList playList)
                playList.applyNewSelectionToItemDisplay(playList.getSelectedObject());
        }

        /// <summary>The current display list selects its next playable item itself.</summary>
        public static object selectNextPlayableItem(this object source, GlobalPlayer.PlayableItem arg1)
        {
            return (source as GlobalPlayer.PlayList)?.selectNextItem(arg1, true, false);
        }

        public static void KeepOnlyThisVersion(this object source, MediaTrack track, MediaFileVm file)
        {
        }

        public static void ShowDuplicate(this object source, MediaTrack track, MediaFileVm file)
        {
        }

        public static System.Windows.Input.ICommand GetSetGenreTo(this object source, string genre)
        {
            return default;
        }

        public static object Take(this object source, int arg1)
        {
            return default;
        }

        public static bool IsModified(this object source)
        {
            return default;
        }

        public static void SetData(this object source, System.Type arg1, System.Collections.Generic.List<Wishlist.GetWishItem> arg2)
        {
        }

        public static System.Collections.Generic.List<BelsaTra.Utils.WishableInterface> ToList(this object source)
        {
            return default;
        }

        public static bool Any(this object source)
        {
            return default;
        }

        public static object GetMediaFileVms(this object source)
        {
            return default;
        }

        public static MediaManager.DirectoryInfo2 GetDirectory(this object source, string arg1)
        {
            return default;
        }

        public static int DiscardChanges(this object source)
        {
            return default;
        }

        public static bool IsAiFeature(this object source)
        {
            return default;
        }

        public static bool IsAudio(this object source)
        {
            return default;
        }

        public static bool IsVideo(this object source)
        {
            return default;
        }

        public static void stopCaptureSession(this object source)
        {
        }

        public static void AddToQueue(this object source, Capture.LinkDescription linkDescription)
        {
        }

        public static void Execute(this object source, object parameter)
        {
        }

        public static void StopTheQueueDownloading(this object source)
        {
        }

        public static bool StopTheQueueDownloadingFromDialog(this object source)
        {
            return default;
        }

        public static bool IsDownloadingQueueEmpty(this object source)
        {
            return default;
        }

        public static void Clear(this object source)
        {
        }

        public static void MoveInsideQueue(this object source, System.Collections.Generic.List<Capture.CapturedItem> draggedData, int droppedItemIndex)
        {
        }

        public static int GetItemIndexInQueue(this object source, Capture.CapturedItem capturedItem)
        {
            return default;
        }

        public static BelsaTra.Utils.QueueState GetQueueState(this object source)
        {
            return default;
        }

        public static int Sum(this object source, System.Func<object, object> arg1)
        {
            return default;
        }

        public static TormeraComponents.FileEditor.Video.VideoEditorData GetVideoEditorData(this object source, Entity entity)
        {
            return default;
        }

        public static void CopyFiles(this object source, object arg1, object device)
        {
        }

        public static object Select(this object source, System.Func<object, object> arg1)
        {
            return source is System.Collections.IEnumerable items ? System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<object>(items), arg1) : null;
        }

        public static void Launch(this object source, object launchParams)
        {
        }

        public static System.Windows.Media.Imaging.BitmapImage GetImageFromFile(this object source)
        {
            return default;
        }

        public static void setDisplayItemAndPlay(this object source, SolneTor.ItemDisplayData arg1, bool arg2, bool arg3)
        {
        }

        public static void DownloadItem(this object source, BelsaTra.Utils.QualityItem qualityItem, object arg2, string languageId)
        {
        }
    }


    public partial class OptionsDataModel
    {

        public int SearchPluginsMinimumStarsRating { get; set; }

        public string CurrentPageHeader { get; set; }

        public TormeraComponents.EOptionsPages CurrentPage { get; set; }
        public System.Collections.Generic.IEnumerable<TormeraComponents.EOptionsPages> VisiblePages { get; set; }
    }

    public partial class OptionsFiltersHelper
    {

        public void UpdateAdvancedSettingsBySimpleSettings()
        {
        }

        public OptionsFiltersHelper(BelsaTra.Utils.IFilterOptionsCfg filterConfig)
        {
        }
        public OptionsFiltersHelper()
        {
        }
    }

    public partial class Orientations
    {

        public static object Horizontal { get; set; }
        public static object Vertical { get; set; }
    }

    public partial class OutputFolderVM
    {

        public void NotifyAll()
        {
        }
        public BelsaTra.Utils.Folder Folder { get; set; } = new BelsaTra.Utils.Folder();
    }

    public partial class OverviewBusinessLogic
    {

        public bool IsMainItemSelectionArtist { get; set; }

        public bool SetTileTracks(Music.OverviewTrackItem dataContext)
        {
            return default;
        }

        public void UpdateExpandedList(bool arg1)
        {
        }

        public MediaManager.ViewModel.OverviewDataModel Vm { get; set; }
        public bool IsVisible { get; set; }
    }

    public partial class OverviewRadioItem
    {
        public object Source { get; set; }
    }

    public partial class OverviewTrackItem_SearchTab : Music.OverviewTrackItem
    {

        public object OldTrackResult { get; set; }

        public bool ChildrenPopulated { get; set; }
        public SearchMusic.SearchResultData OldSearchResult { get; set; }
    }

    public partial class ParentItem
    {
    }

    public partial class PathUtils
    {
    }

    public partial class PhysicalTrack
    {
        public static object CreateFromTrackInfo(SearchMusic.SearchPluginInfo plugin, object t)
        {
            return default;
        }
    }

    public partial class PickedLiveStreamingVideoItemMonitor
    {

        public bool IsLiveStemingRecording { get; set; }
        public bool HasPickedLiveSteming { get; set; }

        public event System.Action<bool> OnLiveStreamingRecordingStateChanged;
        public event System.Action OnLiveStreamingMonitoringStopped;

        public object PickedItem { get; set; }
    }

    public enum PinnedButtonStates
    {
        ePBS_Unpinned,
    }

    public partial class PlaybackPositionChangedEventArgs : System.EventArgs
    {
        public double NewPosition { get; set; }
    }

    public enum PlaybackState
    {
        Unset,
        Paused,
        Error,
        Opening,
        Buffering,
        Playing,
        Stopped,
    }

    public partial class PlayerAction
    {

        public static void LaunchPlayerApp(BelsaTra.Utils.SiteHintPlayerApp player, bool arg2)
        {
        }
        public static void ClosePlayerApp(BelsaTra.Utils.SiteHintPlayerApp player, bool arg2)
        {
        }
    }

    public partial class PlayerInfo
    {
    }

    public partial class PlayingStateConverter
    {

        public static string Text_PlayingError { get; set; }

        public static string Text_Paused { get; set; }
        public static string Text_Buffering { get; set; }
    }

    public partial class PlaylistItemTypesHelper
    {

        public static bool IsSessionPL(object currentPlaylistType)
        {
            return default;
        }
        public static bool IsLastPL(object currentPlaylistType)
        {
            return default;
        }
    }

    public partial class PlaylistsMenu
    {

        public bool StaysOpen { get; set; }

        public System.Windows.Controls.Primitives.PlacementMode Placement { get; set; }

        public void setMiniPlayerBusinessLogic(MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
        }
        public event System.EventHandler Closed;

        public void open(object buttonPlaylistView)
        {
        }

        public event System.Windows.Controls.Primitives.CustomPopupPlacementCallback CustomPopupPlacementCallback;
    }

    public partial class PluginPlaylists
    {
    }



    public partial class PrimaryTags
    {

        public PrimaryTags(string arg1, string arg2, string arg3, string arg4, string arg5)
        {
        }
        public PrimaryTags()
        {
        }
    }

    public partial class ProcessInfoNET
    {

        public int GetHandleCount()
        {
            return default;
        }

        public int GetThreadCount()
        {
            return default;
        }

        public int GetVirtualMemoryKB()
        {
            return default;
        }

        public int GetPrivateMemoryKB()
        {
            return default;
        }

        public int GetLargestFreeMemoryRegionKB()
        {
            return default;
        }
        public int GetAvailableMemoryKB()
        {
            return default;
        }
    }

    public partial class ProgrammerError : System.Exception
    {
    }

    public enum ProgressBarState
    {
        Paused,
        Error,
        Normal,
    }

    public partial class PropertyWatcher<T>
    {

        public PropertyWatcher(BelsaTra.RSControls.CommandMenuFramework.CommandMenu arg1, System.Collections.Generic.List<TormeraComponents.PodcastGUIItemBase> items)
        {
        }

        public PropertyWatcher(BelsaTra.RSControls.CommandMenuFramework.CommandMenu arg1, System.Collections.Generic.List<Capture.CapturedItem> items, object arg3)
        {
        }
        public PropertyWatcher()
        {
        }

        public void Start(string arg1)
        {
        }
    }

    public enum ProposalType
    {
        TitleItem,
        ArtistTitleItem,
        CompilationItem,
        ArtistItem,
    }


    public partial class QualityProfilesViewModel
    {

        public int GetProfileArrayIndex(string id)
        {
            return default;
        }

        public string GetRecordingQualityProfileTitle(Capture.RecordingQualityProfile qualityProfile)
        {
            return default;
        }

        public BelsaTra.Utils.QualityProfiles QualityProfiles { get; set; } = new BelsaTra.Utils.QualityProfiles();

        public Capture.RecordingQualityProfile GetProfile(int selectedSliderIndex)
        {
            return default;
        }
        public void UpdateCurrentEncodingModeSettings()
        {
        }

        public string GetRecordingQualityProfileDescription(object equivalentEncodingProfile)
        {
            return default;
        }

        public QualityProfilesViewModel(object qualityProfiles, bool arg2)
        {
        }

        public QualityProfilesViewModel()
        {
        }
    }

    public partial class QualitySelectionViewModel
    {
        public string CurrentItemId { get; set; }

        public bool DownloadItem(BelsaTra.Utils.QualityItem qualityItem, object arg2, string languageId)
        {
            return default;
        }

        public System.Collections.Generic.List<BelsaTra.Utils.QualityItem> GetQualityItemList(object alternativeQualityFormats)
        {
            return default;
        }
    }

    public partial class QueryBuilder
    {
        public static object GetWishHuntingFilterParams(object radioStationsQualityData)
        {
            return default;
        }
    }

    public partial class QueuePerformanceEstimation
    {

        public int price { get; set; }

        public double processingTime { get; set; }

        public double queueTime { get; set; }
        public string queue { get; set; }

        public object error { get; set; }
    }

    public enum QueueState
    {
        ACTIVE,
        QueueIsDownloading,
        Queue_DownloadingAndLoading,
        IDLE,
        DOWNLOADING,
    }

    public partial class RSCursors
    {

        public static object Default { get; set; }
        public static object ZOOM { get; set; }
    }

    public partial class RSFileUtils
    {
    }

    public partial class RTListLeftSideItem
    {
    }

    public partial class RTListLeftSideOwnItem
    {
        public string JDataClassName { get; set; }

        public object Name { get; set; }
    }

    public partial class RTRecordingTimerBusinessLogic
    {

        public void DeleteRecordingJobList(System.Collections.Generic.List<TormeraComponents.AutoRipContext.RecordingTimerJob> recordingTimerJobList)
        {
        }

        public void SaveListToXML()
        {
        }
        public RTRecordingTimerDataModel RecordingTimerDataModel { get; set; } = new RTRecordingTimerDataModel();
    }

    public partial class RTRecordingTimerDataModel
    {

        public static object CreateTempRecordingJob(object streamItem)
        {
            return default;
        }

        public object SelectedUID { get; set; }

        public static object MakeCopy(TormeraComponents.AutoRipContext.RecordingTimerJob recordingTimerJob)
        {
            return default;
        }
        public object CurrentRecordingTimerJob { get; set; }
    }

    public enum RadioHistoryItemActionTypes
    {
        ShowAllLink,
        RightSideSingleStationAccordionController,
        LeftListShowAll,
        LeftListItemSelection,
        AccordionItemClicked,
        StationItemClicked,
        SearchItemClicked,
        LiveRadioStationTypeFilter,
        FromSingleStationTab,
        RadioTopTenListItemByCountry,
        TopTenListItem,
        FromPlayer,
        FromLeftSideFilter,
        SearchResult,
    }

    public partial class RadioStationListUserControl
    {
        public static TormeraComponents.Favorites.FavoriteListItem GetFavoriteListItem(object arg1)
        {
            return default;
        }
    }

    public partial class RadioStationsRestrictionsDataModel
    {

        public void ResetToDefaultDisplayOptions()
        {
        }

        public void ResetToDefaultMassRippingOptions()
        {
        }

        public bool IsMassRippingSettingsChanged(BelsaTra.Utils.RadioStationsRestrictionsDataModel dt)
        {
            return dt.EnableAACMassRipping != EnableAACMassRipping;
        }

        public bool IsBrowsingSettingsChanged(BelsaTra.Utils.RadioStationsRestrictionsDataModel dt)
        {
            return dt.EnableAACBrowsing != EnableAACBrowsing;
        }

        /// <summary>An empty model holds no invalid setting.</summary>
        public bool IsSettingsValid()
        {
            return true;
        }

        public object TotalStations { get; set; }

        public object StationsAvailableForBrowsing { get; set; }


        public void NotifyUpdateAdvancedSettings()
        {
        }

        public bool EnableAACMassRipping { get; set; }

        public bool EnableAACBrowsing { get; set; }

        public object CurrentSimpleMode { get; set; }

        public enum eRadioSettingsSimpleModes
        {
        SimpleModeBalanced,
        SimpleModeAllStations,
        SimpleModeFLAC,
        SimpleModePerfectlyCutTracks,
        simpleEnabledMixed,
        }
        public object Clone()
        {
            return MemberwiseClone();
        }

        public void ResetToAllStationsDisplay(object arg1)
        {
        }

        public void ResetToAllStationsMassRipping(object arg1)
        {
        }


        public void SaveToConfig(RadioStationsRestrictionsDataModel cfg)
        {
            cfg.RestrictType = RestrictType;
            cfg.CurrentSimpleMode = CurrentSimpleMode;
            cfg.EnableAACMassRipping = EnableAACMassRipping;
            cfg.EnableAACBrowsing = EnableAACBrowsing;
        }

        public RadioStationsRestrictionsDataModel(RadioStationsRestrictionsDataModel cfg)
        {
            RestrictType = cfg.RestrictType;
            CurrentSimpleMode = cfg.CurrentSimpleMode;
            EnableAACMassRipping = cfg.EnableAACMassRipping;
            EnableAACBrowsing = cfg.EnableAACBrowsing;
        }

        public RadioStationsRestrictionsDataModel()
        {
        }
    }

    public partial class RecentnessOptionMenuItem : System.Windows.Controls.MenuItem
    {
    }

    public enum RecordChoiceType
    {
        RECORD,
        LINK,
    }

    public partial class RecordScreenVideoStickerWindowHolder
    {

        public void SetTopmost()
        {
        }

        public void SetMinimalistic(bool arg1)
        {
        }

        public void Destroy()
        {
        }

        public void Create()
        {
        }

        public void SetDataModel(Capture.IRecordScreenVideoSession recordScreenVideoSession)
        {
        }

        public RecordScreenVideoStickerWindowHolder(BelsaTra.RSControls.WPFWindow arg1)
        {
        }
        public RecordScreenVideoStickerWindowHolder()
        {
        }
    }

    public enum RecordingPanelPlace
    {
        Top,
    }

    public enum RecordingStateType
    {
        None,
        Play,
    }

    public enum RedeemResult
    {
        UnknownError,
        LicenseAlreadyUsed,
        InvalidLicense,
    }

    public partial class RefreshSFEMessage
    {

        public MediaFileVm MediaFile { get; set; }
        public bool GetItemDisplayDataFromGlobal { get; set; }
    }

    public partial class RelatedItems
    {
    }

    public partial class RenameItemDlg : System.Windows.Window
    {
        public string Text { get; set; }
    }

    public partial class RichListMoreButtonPropertiesSelector
    {
    }

    public partial class SampleItem
    {
    }

    public partial class SampleItemFromFile
    {
        public double Time { get; set; }
    }

    public partial class SampleItemFromPlugin
    {
        public BelsaTra.Utils.Thumbnail Thumbnail { get; set; } = new BelsaTra.Utils.Thumbnail();
    }

    public partial class SaveAudioIncidentType
    {
    }

    public partial class SaveVideosSessionWindow : System.Windows.Window
    {
        public bool IsPickVideoSession { get; set; }
    }

    public partial class ScopedTraceNETSafe
    {

        public ScopedTraceNETSafe(string arg1)
        {
        }

        public ScopedTraceNETSafe(string arg1, object arg2)
        {
        }
        public ScopedTraceNETSafe()
        {
        }
    }

    public enum SearchStates
    {
        Error,
        Finished,
        Searching,
        NotStarted,
    }

    public enum SectionTypes
    {
        Highlights,
        MostPopular,
        Recents,
    }

    /// <summary>
    /// Windows defines SWP_NOSIZE as 0x0001, SWP_NOMOVE as 0x0002 and SWP_NOACTIVATE as 0x0010.
    /// This stub numbers the flags by order instead: SWP_NOACTIVATE 0, SWP_NOMOVE 1, SWP_NOSIZE 2.
    /// SWP_NOACTIVATE therefore adds nothing when flags are combined, and SWP_NOMOVE | SWP_NOSIZE
    /// gives 3.
    /// </summary>
    public enum SetWindowPosFlags
    {
        SWP_NOACTIVATE,
        SWP_NOMOVE,
        SWP_NOSIZE,
    }

    public partial class Shell32
    {
        public enum QUERY_USER_NOTIFICATION_STATE
        {
            QUNS_NOT_PRESENT = 1,
            QUNS_BUSY = 2,
            QUNS_RUNNING_D3D_FULL_SCREEN = 3,
            QUNS_PRESENTATION_MODE = 4,
            QUNS_ACCEPTS_NOTIFICATIONS = 5,
            QUNS_QUIET_TIME = 6,
            QUNS_APP = 7,
        }

        /// <summary>The shell's notification state; the stand-in leaves the given state as it is.</summary>
        public static HRESULT SHQueryUserNotificationState(ref QUERY_USER_NOTIFICATION_STATE state)
        {
            return new HRESULT();
        }
    }

    public partial class SiteHintPlayerApp
    {
        public bool IsRestartNeededForRecordingQualityProfile(int currentProfileIndex, int targetProfileIndex)
        {
            return default;
        }
    }

    public partial class SiteHintsStorage
    {
        public static BelsaTra.Utils.SiteHintsStorage Instance { get; set; } = new BelsaTra.Utils.SiteHintsStorage();

        public bool IsAudioPartLoaded { get; set; }

        public event System.EventHandler<bool> SiteHintDataLoaded;
    }

    public partial class SizeUtils
    {
        public static System.Windows.Size ToSize(object size)
        {
            return default;
        }
    }

    public partial class SoundRecording
    {

        public string QualityProfileSummary { get; set; }

        public BelsaTra.Utils.RecordingSoundContentType RecordingSoundContentType { get; set; } = new BelsaTra.Utils.RecordingSoundContentType();
        public BelsaTra.Utils.AccurateRecordingSpeed AccurateRecordingSpeed { get; set; } = new BelsaTra.Utils.AccurateRecordingSpeed();
    }

    public partial class SpecialSiteHintSourceKey
    {
        public static bool IsAnyOfSpecialSiteHintSourceKeys(string recordingSourceKey)
        {
            return default;
        }
    }

    public partial class SpotifyUtils
    {
        public static bool IsPlaylistLink(string link, out string playlistId)
        {
            playlistId = default;
            return default;
        }
    }

    public partial class StartupTaskManager
    {
        public static BelsaTra.Utils.StartupTaskManager Instance { get; set; } = new BelsaTra.Utils.StartupTaskManager();

        public object GetCompletionTask(string tabName)
        {
            return default;
        }
    }

    public static partial class StringExtensions
    {
        public static string GetStringResource(this string source)
        {
            return default;
        }

        public static object GetResource(this string source, object arg1)
        {
            return default;
        }

        private static readonly string[] videoExtensions = { ".mp4", ".m4v", ".mkv", ".avi", ".mov", ".wmv", ".asf", ".webm", ".flv", ".mpg", ".mpeg", ".ts" };
        private static readonly string[] audioExtensions = { ".mp3", ".m4a", ".aac", ".wav", ".wma", ".ogg", ".oga", ".opus", ".flac", ".aif", ".aiff" };

        /// <summary>Whether a file path, or an extension with or without its dot, names a video file.</summary>
        public static bool IsVideoFile(this string source) => HasExtension(source, videoExtensions);

        /// <summary>Whether a file path, or an extension with or without its dot, names an audio file.</summary>
        public static bool IsAudioFile(this string source) => HasExtension(source, audioExtensions);

        private static bool HasExtension(string source, string[] extensions)
        {
            if (string.IsNullOrEmpty(source))
                return false;
            string extension = source.Contains(".") ? System.IO.Path.GetExtension(source) : "." + source;
            return System.Array.Exists(extensions, e => string.Equals(e, extension, System.StringComparison.OrdinalIgnoreCase));
        }

        public static string TrimDirectorySeparator(this string source)
        {
            return source?.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
        }
    }

    public partial class StringNoLocale
    {
    }

    public partial class SubtitleFileCollection
    {
    }

    public partial class TVProgramsZoomInfo
    {

        public bool fullScreen { get; set; }
        public bool hideVideoControls { get; set; }
    }

    public partial class TabBaseVm
    {

        public BelsaTra.Utils.ViewOptionsInfo2 ViewOptions { get; set; } = new BelsaTra.Utils.ViewOptionsInfo2();

        public BelsaTra.Utils.CommandsInfo2 Commands { get; set; } = new BelsaTra.Utils.CommandsInfo2();

        public bool IsVisible { get; set; }

        public System.Threading.Tasks.Task InitializeAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public bool IsInitialized { get; set; }

        public object Filter { get; set; }

        public BelsaTra.Utils.Sort Sort { get; set; } = new BelsaTra.Utils.Sort();
        public System.Collections.Generic.List<FileVm> FilteredFiles { get; set; }

        public BelsaTra.Utils.DeviceConfigInfo DeviceConfig { get; set; } = new BelsaTra.Utils.DeviceConfigInfo();
    }

    public partial class TabConverterViewModel
    {
        public BelsaTra.Utils.NormalViewViewModel NormalViewViewModel { get; set; } = new BelsaTra.Utils.NormalViewViewModel();
    }

    public partial class TabData
    {

        public int Order { get; set; }

        public TabData(ManagedInterfaces.TormeraTabs tabButtonType)
        {
            TormeraTabType = tabButtonType;
        }

        public TabData()
        {
        }

        public string TabButtonHelp { get; set; }

        public string TabButtonDescription { get; set; }

        public TormeraComponents.TabResNames TabButtonResourceType { get; set; }

        public bool IsSelected { get; set; }

        public bool ShowGroupSeparatorLine { get; set; }

        public string TabButtonName { get; set; }

        public bool IsGroupHeader { get; set; }

        public ManagedInterfaces.TormeraTabs TormeraTabType { get; set; }
        public BelsaTra.Utils.GroupTab Group { get; set; }
    }

    public partial class TabMae
    {
    }

    public partial class TabletUtils
    {
        public static bool IsTabletMode { get; set; }
    }

    public partial class Target
    {
    }

    public partial class ThreadPingMonitor
    {

        public void Ping()
        {
        }

        public void Stop()
        {
        }

        public void Start()
        {
        }

        public event System.Action OnPingError;

        public event System.Action OnPingWarning;

        public event System.Action OnPingRequested;

        public ThreadPingMonitor(string arg1)
        {
        }
        public ThreadPingMonitor()
        {
        }
    }

    public partial class TickBox
    {
    }

    public partial class TimelineVm
    {

        public TormeraComponents.FileEditor.TimeInterval ShortRangeInterval { get; set; } = new TormeraComponents.FileEditor.TimeInterval();
        public TormeraComponents.FileEditor.TimeInterval CurrentInterval { get; set; } = new TormeraComponents.FileEditor.TimeInterval();

        public void Offset(object arg1)
        {
        }
    }

    public partial class TopHitsAlbum
    {
        public string albumArtist { get; set; }
    }

    public partial class TormeraIdGenerator
    {
        public static object New()
        {
            return default;
        }

    }

    public partial class TormeraTrayIcon
    {

        public TormeraTrayIcon(TormeraComponents.MainWndBase arg1, object tormeraKernel)
        {
        }
        public TormeraTrayIcon()
        {
        }
    }

    public partial class TranslatableStrings
    {
        public static BelsaTra.Utils.TranslatableStrings Instance { get; set; } = new BelsaTra.Utils.TranslatableStrings();

        public string getFormattedAmountLimit(int megabytes, bool isMegabytes)
        {
            return megabytes.ToString();
        }

        public string getFormattedTimeSpan(int minutes)
        {
            return minutes.ToString();
        }

        public void initTimeSpanFormatStrings(string arg1, string arg2)
        {
        }
    }

    public static partial class TreeViewItemExtensions
    {
    }

    public partial class UIDispatcher
    {

        public static System.Threading.Tasks.Task SwitchToUIAsync()
        {
            return Dispatcher == null ? System.Threading.Tasks.Task.CompletedTask : Dispatcher.InvokeAsync(() => { }).Task;
        }

        /// <summary>Runs the action on the UI thread and waits for it (at once when on it or when no UI runs).</summary>
        public static void Invoke(System.Action arg1)
        {
            if (Dispatcher == null || Dispatcher.CheckAccess())
                arg1();
            else
                Dispatcher.Invoke(arg1);
        }

        public static void BeginInvokeIfNecessary_NoLog(System.Action arg1)
        {
            BeginInvokeIfNecessary(arg1);
        }

        /// <summary>Runs the action at once on the UI thread, else queues it there.</summary>
        public static void BeginInvokeIfNecessary(System.Action arg1)
        {
            if (Dispatcher == null || Dispatcher.CheckAccess())
                arg1();
            else
                Dispatcher.BeginInvoke(arg1);
        }

        public static void DumpState(string arg1)
        {
        }

        /// <summary>Queues the action on the UI thread (runs it at once when no UI runs).</summary>
        public static System.Threading.Tasks.Task BeginInvoke(System.Action arg1)
        {
            if (Dispatcher == null)
            {
                arg1();
                return System.Threading.Tasks.Task.CompletedTask;
            }
            return Dispatcher.InvokeAsync(arg1).Task;
        }

        public static void WaitForTask(object task)
        {
        }
    }

    public static partial class UIElementExtensions
    {
        public static void DisconnectFromParent(this System.Windows.UIElement source)
        {
        }
    }

    public partial class UIElements
    {

        public static object CoverBrand { get; set; }
        public static object Cover { get; set; }
    }

    /// <summary>A command that the commands manager can undo and redo.</summary>
    public partial class UndoableCommandOverride
    {
        private readonly BelsaTra.Utils.Commands.CommandsManager commandsManager;

        public UndoableCommandOverride()
        {
        }

        public UndoableCommandOverride(BelsaTra.Utils.Commands.CommandsManager commandsManager)
        {
            this.commandsManager = commandsManager;
        }

        public void Execute()
        {
            if (!CanExecuteOverride())
                return;
            ExecuteFirstTime();
            OnExecute();
            commandsManager?.OnExecuted(this);
        }

        internal void Undo() => OnUndo();

        internal void Redo() => OnExecute();

        protected virtual void OnUndo()
        {
        }

        protected virtual void OnExecute()
        {
        }

        protected virtual void ExecuteFirstTime()
        {
        }
        protected virtual bool CanExecuteOverride()
        {
            return default;
        }
    }

    public partial class UniversalAudioSearchPopup : System.Windows.Controls.Primitives.Popup
    {
        public void SetDataModel(Capture.ICaptureDataModel dataModel, BelsaTra.RSControls.ChooseAudioSourceViewModel chooseSourceViewModel)
        {
        }
    }

    public partial class UrlChecker
    {
        public string Url { get; set; }

        public UrlChecker(string url)
        {
            Url = url;
        }

        public UrlChecker()
        {
        }
    }

    public partial class UsageStatistics
    {
        public static void IncrementReport(string arg1, int arg2)
        {
        }
    }

    public partial class User32
    {
        /// <summary>
        /// Windows' PostMessage queues the message for the window and returns at once; this stub's
        /// empty body posts nothing.
        /// </summary>
        public static void PostMessage(System.Runtime.InteropServices.HandleRef arg1, uint idMessageToBroadcast, System.IntPtr zero, System.IntPtr zero2)
        {
        }
    }

    public partial class UserAccountDetails : TormeraComponents.TormeraServerAPI.UserAPI.UserDevices
    {
    }

    public partial class UserConfirmationDialogs
    {
    }

    public partial class UserConfirmationDialogsManager
    {

        /// <summary>Asks the warning that the window registered, with the common config.</summary>
        public static bool showLegalWarning4SaveMusic()
        {
            return LegalWarning_SaveMusic_Delegate?.Invoke(ManagedConfig.CommonConfig.Instance) ?? false;
        }

        public static System.Func<BelsaTra.Utils.ICommonConfig, bool> LegalWarning_SaveMusic_Delegate { get; set; }
        public static System.Func<BelsaTra.Utils.ICommonConfig, bool> LegalWarning_SearchMusicRecord_Delegate { get; set; }

    }

    public partial class UserTVHelper
    {
        public static System.Func<string> GetPlayerUrl { get; set; }
    }

    public partial class VSyncAnalysisOffHotKey : global::Utils.HotKey
    {

        public VSyncAnalysisOffHotKey(Capture.CaptureSession videoSession)
        {
        }
        public VSyncAnalysisOffHotKey()
        {
        }
    }

    public partial class VSyncAnalysisOnHotKey : global::Utils.HotKey
    {

        public VSyncAnalysisOnHotKey(Capture.CaptureSession videoSession)
        {
        }
        public VSyncAnalysisOnHotKey()
        {
        }
    }

    public partial class ValueToPixelConverter
    {
        public static double WidthPixelToValue(object diff, object zoomLevel, object actualWidth)
        {
            return default;
        }
    }

    public partial class Values
    {
        public static int Length { get; set; }
    }

    public enum VideoContainer
    {
        Flv,
        Mkv,
        Mov,
        GP3x2,
        Webm,
        Avi,
        GP3,
        Mp4,
        Wmv,
    }

    public partial class VideoDragAndDropItemProcessor
    {

        public void Proces(string info)
        {
        }

        public void Process(TormeraCapture.Shared.DownloadLinks.DragAndDropItem previewInfo)
        {
        }

        public VideoDragAndDropItemProcessor(Capture.ICaptureDataModel captureDataModel, TormeraCapture.CaptureVideoDataModelBase arg2)
        {
        }
        public VideoDragAndDropItemProcessor()
        {
        }
    }

    public partial class VideoEditor
    {
    }

    public partial class VideoEditorBusinessLogic
    {

        public BelsaTra.Utils.FramesManager FramesManager { get; set; }

        public void DiscardAd(TormeraComponents.FileEditor.TimeInterval interval)
        {
        }

        public void MouseUp(double arg1)
        {
        }

        public void MouseDown(double time)
        {
        }

        public void MouseMove(double arg1)
        {
        }

        /// <summary>How the editing ends: the edits are dropped, replace the file, or go to a new file.</summary>
        public enum Results
        {
            Cancelled,
            OverwriteCurrentTrack,
            KeepBothTracks,
        }

        public BelsaTra.Utils.VideoEditorVm Vm { get; set; } = new BelsaTra.Utils.VideoEditorVm();

        /// <summary>Opens the item's file in the editor.</summary>
        public System.Threading.Tasks.Task SetItemDisplayData(SolneTor.ItemDisplayData itemDisplayData)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void Finish(Results result)
        {
        }
    }

    public partial class VideoEditorVm
    {

        public bool IsCutAllowed { get; set; }

        public BelsaTra.Utils.VideoIntervals VideoIntervals { get; set; } = new BelsaTra.Utils.VideoIntervals();

        public BelsaTra.Utils.Cropper Cropper { get; set; } = new BelsaTra.Utils.Cropper();

        public BelsaTra.Utils.TimelineInfo3 Timeline { get; set; } = new BelsaTra.Utils.TimelineInfo3();
        public bool CanApply { get; set; }

        public object ThumbnailHeightInPixels { get; set; }

        public BelsaTra.Utils.MouseModes MouseMode { get; set; }
    }

    public partial class VideoInfoBoxController
    {

        public void SetAgreementText(string arg1)
        {
        }

        public VideoInfoBoxController(TormeraCapture.Shared.InfoBox.InfoBoxInputSettings infoBoxSettings)
        {
        }
        public VideoInfoBoxController()
        {
        }

        public void RefreshVideoInfoBox(object isForceFullHDEnabled, object isHighRecordingSpeedEnabled, object isRecordingSurroundSoundEnabled)
        {
        }
    }

    public partial class VideoInterval
    {
    }

    public enum VideoItemState
    {
        Error,
        Recording,
        Filtered,
        Available,
        Recorded,
        NotAvailable,
    }

    public partial class VideoOtherToolsForRecordingPopup : System.Windows.Controls.Primitives.Popup
    {

        public VideoOtherToolsForRecordingPopup(Capture.ICaptureVideoDataModel videoDataModel, ManagedInterfaces.BindableObject chooseSourceViewModel)
        {
        }

        public VideoOtherToolsForRecordingPopup()
        {
        }
    }

    public partial class VideoRecordingManager
    {
        public static void SetVideoRecordingOptions(bool arg1, bool isPlayerApp, Capture.CaptureSessionInfo activeSessionInfo, object videoRecording, object internalBrowser, VideoSiteHintsSettingsManager settingsManager)
        {
        }
    }

    public partial class VideoSearchInfoHandler : TormeraCapture.Shared.Search.Model.SearchInfoHandler
    {

        public VideoSearchInfoHandler(Capture.ICaptureDataModel captureDataModel)
        {
        }

        public VideoSearchInfoHandler(BelsaTra.RSControls.WPFPopup downloadInfoPopup, Capture.ICaptureDataModel captureDataModel)
        {
        }
        public VideoSearchInfoHandler()
        {
        }
    }

    public partial class VideoSessionLauncher
    {
        public static bool RunInternalRecordingWitoutOptionsSelection(Capture.VideoSession activeVideoSession, Capture.CaptureSessionInfo activeSessionInfo, Capture.ICaptureVideoDataModel videoDataModel, VideoSiteHintsSettingsManager settingsManager, object internalRecording, TormeraCapture.Shared.Interfaces.MiniWindow.ICaptureMiniWindow captureMiniWindow)
        {
            return default;
        }
    }

    public enum VideoSizeType
    {
        MaxSize,
        ExactSize,
        HalfSize,
        Original,
    }

    public partial class VideoSpeedInfoCollection
    {

        public ImproveFiles.MultiplyFps.VideoSpeed LastOrDefault()
        {
            return default;
        }
        public ImproveFiles.MultiplyFps.VideoSpeed FirstOrDefault()
        {
            return default;
        }
    }

    public partial class ViewOptionsRadioMenuItem : System.Windows.Controls.MenuItem
    {
    }


    public partial class WM
    {
        public const int GETMINMAXINFO = 0x0024;
    }

    public partial class WPFPopupUtils
    {
        public static void CloseParentPopup(System.Windows.Controls.UserControl arg1)
        {
        }
    }

    public partial class WaitingWindow
    {

        public bool IsOkButtonVisible { get; set; }

        public void Close()
        {
        }

        public bool IsVisible { get; set; }

        public event System.EventHandler OkClicked;

        public void ShowDialog()
        {
        }

        public string Text { get; set; }
        public event System.EventHandler CancelClicked;
    }

    public partial class Win32Enums
    {

        public static BelsaTra.Utils.WindowOptions WindowOptions { get; set; } = new BelsaTra.Utils.WindowOptions();

        /// <summary>
        /// Declaration order numbers these flags here, unlike Windows: SWP_NOACTIVATE is 0,
        /// SWP_NOMOVE 1 and SWP_NOSIZE 2, where Windows uses 0x0010, 0x0002 and 0x0001.
        /// </summary>
        public enum SetWindowPosFlags
        {
        SWP_NOACTIVATE,
        SWP_NOMOVE,
        SWP_NOSIZE,
        }

        public partial class HWND : BelsaTra.Utils.HWND
        {
        }
        public static BelsaTra.Utils.HookType HookType { get; set; } = new BelsaTra.Utils.HookType();
    }

    public static partial class Win32Messages
    {
        public const int WM_POWERBROADCAST = 0x0218;
        public const int WM_QUIT = 0x0012;
        public const int WM_CLOSE = 0x0010;
        public const int WM_ENDSESSION = 0x0016;
        public const int WM_QUERYENDSESSION = 0x0011;
        public const int WM_DISPLAYCHANGE = 0x007E;
        public const int WM_GETMINMAXINFO = 0x0024;
    }

    public partial class WindowHelper
    {
        /// <summary>
        /// Windows' BringWindowToTop raises the window and reports success; this stub moves no
        /// window and always returns false.
        /// </summary>
        public static bool BringWindowToTop(System.IntPtr mainWindowHandle)
        {
            return default;
        }
    }

    public partial class Wininet
    {

        /// <summary>
        /// WinINet's InternetSetOption applies the option, and with
        /// INTERNET_OPTION_END_BROWSER_SESSION it ends the browser session. This stub's empty body
        /// changes nothing.
        /// </summary>
        public static void InternetSetOption(System.IntPtr zero, object iNTERNET_OPTION_END_BROWSER_SESSION, System.IntPtr zero2, int arg4)
        {
        }
        /// <summary>
        /// WinINet defines this option as a fixed integer; this stub leaves it null.
        /// </summary>
        public static object INTERNET_OPTION_END_BROWSER_SESSION { get; set; }
    }

    public partial class WishOperation
    {

        public static object REMOVE { get; set; }
        public static object ADD { get; set; }
    }

    public partial class WishableInterface
    {
        public bool IsWished { get; set; }

        public BelsaTra.Utils.EntityInfo2 Entity { get; set; }

        public bool IsUpdateAvailable { get; set; }

        public bool IsInstalled { get; set; }

        public TormeraBase.Progress.ProgressItem InstallProgress { get; set; }

        public decimal Size { get; set; }

        public object Name { get; set; }
    }

    public partial class WishesTabDataModel
    {

        public bool IsEnoughWidthForWishlistsPanel { get; set; }

        private bool isShowWishlistsPanelChecked;
        public bool IsShowWishlistsPanelChecked
        {
            get { return isShowWishlistsPanelChecked; }
            set { isShowWishlistsPanelChecked = value; OnPropertyChanged(nameof(IsShowWishlistsPanelChecked)); }
        }

        public bool ThereIsMoreThanOneWishlist { get; set; }

        public BelsaTra.Utils.CurrentWishlistItem CurrentWishlistItem { get; set; } = new BelsaTra.Utils.CurrentWishlistItem();
        public BelsaTra.Utils.WishesVisualTreeDataModel WishesTree { get; set; } = new BelsaTra.Utils.WishesVisualTreeDataModel();

        /// <summary>The wishlists the panel lists (the library fills them; none here).</summary>
        public System.Collections.ObjectModel.ObservableCollection<global::WishlistItem> WishlistItems { get; } = new System.Collections.ObjectModel.ObservableCollection<global::WishlistItem>();
    }

    public partial class WishesViewData
    {
        public static BelsaTra.Utils.WishesViewData Instance { get; set; } = new BelsaTra.Utils.WishesViewData();

        public TormeraComponents.WishesSortMethod CurrentSortMethod { get; set; }
    }

    /// <summary>The wishes tree of the wishes tab's data model, as its list shows it.</summary>
    public partial class WishesVisualTreeDataModel : WishesTree
    {

        public bool IsUpdatingVisibleItems { get; set; }

        /// <summary>The wishes the list shows (the library fills them; none here).</summary>
        public System.Collections.ObjectModel.ObservableCollection<TormeraComponents.WishItem> VisibleItems { get; } = new System.Collections.ObjectModel.ObservableCollection<TormeraComponents.WishItem>();

        /// <summary>Keeps the wish items in the clipboard.</summary>
        public void copyToClipboard(System.Collections.Generic.IEnumerable<TormeraComponents.WishItem> arg1)
        {
            Clipboard = System.Linq.Enumerable.ToList(arg1);
        }

        /// <summary>Keeps the wish items in the clipboard and removes them from the list.</summary>
        public void cutToClipboard(System.Collections.Generic.IEnumerable<TormeraComponents.WishItem> arg1)
        {
            copyToClipboard(arg1);
            removeWishItemsFromCurrentWishlist((System.Collections.Generic.List<TormeraComponents.WishItem>)Clipboard);
        }

        /// <summary>Adds the clipboard's wish items that the list does not hold yet.</summary>
        public void pasteFromClipboard()
        {
            if (Clipboard is System.Collections.Generic.List<TormeraComponents.WishItem> items)
                foreach (var item in items)
                    if (!VisibleItems.Contains(item))
                        VisibleItems.Add(item);
        }

        /// <summary>Removes the wish items from the list (copied first: they may be its selection).</summary>
        public void removeWishItemsFromCurrentWishlist(System.Collections.Generic.IEnumerable<TormeraComponents.WishItem> arg1)
        {
            foreach (var item in System.Linq.Enumerable.ToList(arg1))
                VisibleItems.Remove(item);
        }

        public bool isCurrentMediaTypeVideo()
        {
            return default;
        }
    }

    public partial class WishlistCombineSourcesMethodType
    {
        public static object Mix { get; set; }
    }

    public partial class WishlistJobSettingsDialogDataModel
    {

        public WishlistJobSettingsDialogDataModel(bool visualMode)
        {
        }

        public WishlistJobSettingsDialogDataModel()
        {
        }

        public bool IsOpenedFromOptions { get; set; }

        public object RadioStationsQualityData { get; set; }

        public bool checkIfSimpleSettingsModeAffectsValues()
        {
            return default;
        }

        public bool IsSimpleSettingsMode { get; set; }

        public void resetToDefault(bool arg1)
        {
        }

        public void saveToRegistry()
        {
        }

        public System.DateTime AutostopEndTime { get; set; }

        public bool IsMediaType_AudioOnly { get; set; }

        public bool IsAutostopWishlistFulfillingEnabled { get; set; }

        public bool ShowArtistWishesDetails { get; set; }

        public bool EnableRecordAudioFromMusicWebsites { get; set; }

        public bool EnableRecordAudioFromRadioStations { get; set; }

        public bool IsTormeraOne { get; set; }

        /// <summary>init is true when the dialog is opened from the options.</summary>
        public void initJobSettingsDataModel(bool init)
        {
            IsOpenedFromOptions = init;
        }
        public bool designMode { get; set; }

        public object WebsitesCount { get; set; }

        public object DontLoadNewVersionsOfReviewedTracks { get; set; }

        public object StationsCount { get; set; }

        public TormeraComponents.AutoRipContext.WishlistAutostopType CurrentAutostopMethod { get; set; }

        public object CombineSourcesMethod { get; set; }

        public ManagedConfig.MediaTypes WishJobMediaType { get; set; }
    }

    /// <summary>Reads and writes objects as XML (System.Xml.Serialization).</summary>
    public partial class XmlSerializerHelper
    {
        public static T DeserializeFromText<T>(string text, bool throwOnError = true)
        {
            try
            {
                using (var reader = new System.IO.StringReader(text))
                    return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (System.Exception) when (!throwOnError)
            {
                return default;
            }
        }

        public static string SerializeAsText(object value)
        {
            using (var writer = new System.IO.StringWriter())
            {
                new System.Xml.Serialization.XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string fileName)
        {
            using (var stream = System.IO.File.OpenRead(fileName))
                return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static void Serialize(string fileName, object value)
        {
            using (var stream = System.IO.File.Create(fileName))
                new System.Xml.Serialization.XmlSerializer(value.GetType()).Serialize(stream, value);
        }
    }

    public partial class Year
    {
        public static BelsaTra.Utils.TextBoxNormalInfo TextBoxNormal { get; set; }

        public string NormalText { get; set; }
    }

    public partial class ZoomLevel
    {

        public ZoomLevel(double start, object end, double arg3, double arg4)
        {
        }
        public ZoomLevel()
        {
        }
    }


    public enum eRecordingTimerStopCode
    {
        NotAvailable,
        Offline,
        MaxRecordingTime,
        DiskspaceNotAvailable,
        SuccessFailedLimit,
        Shutdown,
        Error,
        Expired,
        Cancelled,
        SuccessScheduledLimit,
    }

    public enum eSongDetectionRate
    {
        tagsVeryGood,
        tagsGood,
        tagsNormal,
        tagsUnrestricted,
    }

    public partial class AccurateRecordingSpeed
    {
        public int Value { get; set; }
    }

    public partial class AdItem
    {
        public double durationSeconds { get; set; }

        public object Button { get; set; }
    }

    public partial class CategoryInfo
    {
        public MediaManager.Model.MediaTypes MediaType { get; set; }
    }

    public partial class ChangeViewModeCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class Cropper
    {
        public bool IsCropping { get; set; }
    }

    public partial class DefaultCollectionWrapper
    {
        public BelsaTra.Utils.SelectionManagerInfo SelectionManager { get; set; } = new BelsaTra.Utils.SelectionManagerInfo();
    }

    public partial class DeserializeFromText
    {
    }

    public partial class DeviceInfo2
    {
        public string Name { get; set; }
    }

    public partial class DlgType
    {

        public object add { get; set; }
        public object edit { get; set; }
    }

    public partial class FilesInfo2
    {
        public int Length { get; set; }
    }

    public partial class First
    {
        public ImproveFiles.JobTypes Type { get; set; }
    }

    public partial class Folder
    {
        public string Path { get; set; }
    }

    public static partial class ItemCollectionExtensions
    {
        public static void update(this System.Windows.Controls.ItemCollection source)
        {
        }
    }

    public partial class ItemsInfo
    {
        public System.Collections.Generic.List<MediaFileVm> ToList()
        {
            return default;
        }
    }

    public partial class KernelLog
    {
        public void Error(string arg1)
        {
        }
    }

    public partial class Language
    {

        public string TwoLetterISOLanguageName { get; set; }
        public bool PassFilter(string languageFilter)
        {
            return default;
        }
    }

    public partial class LogicalAncestorByType
    {

        public bool IsOpen { get; set; }

        public bool IsMouseOver { get; set; }
        public bool InhibitClosing { get; set; }
    }

    public partial class ManagedRadioBussinessLogic
    {
        private readonly BelsaTra.Utils.EmptyDialogWrapper ripperDlgWrapper = new BelsaTra.Utils.EmptyDialogWrapper();

        /// <summary>The kernel's ripper dialog is absent: an empty native child window stands for it.</summary>
        public BelsaTra.Utils.IUnmanagedDialogWrapper getRipperDlgWrapper()
        {
            return ripperDlgWrapper;
        }
    }

    public partial class NormalViewViewModel
    {

        public BelsaTra.Utils.BurnAudiobooksCommand BurnAudiobooksCommand { get; set; } = new BelsaTra.Utils.BurnAudiobooksCommand();

        public void RemoveFiles(object arg1)
        {
        }
    }

    public partial class NotNull
    {
        public System.Collections.Generic.IEnumerable<string> Distinct()
        {
            return default;
        }
    }

    public partial class NotNullOrEmpty
    {
        public BelsaTra.Utils.DistinctInfo Distinct()
        {
            return default;
        }

        public BelsaTra.Utils.SelectManyInfo3 SelectMany(object getValidUids)
        {
            return default;
        }
    }

    public partial class PlaylistsSynchronizer
    {
    }

    public partial class QaRadioLog
    {
        public void InfoFormat(string arg1, object streamID, object stationID, object name)
        {
        }
    }

    public partial class RecordingSoundContentType
    {
        public Capture.SoundContentType Value { get; set; }
    }

    public partial class SaveTagsCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class Select
    {
    }

    public partial class SeparatorInfo
    {

        public object NewLine { get; set; }
        public object Dot { get; set; }
    }

    public partial class SimpleFramesViewer
    {
    }

    public partial class Sort
    {
        public DetailsViewSortDescription DetailsViewSortDescription { get; set; }
    }

    /// <summary>The column the details view is sorted by, and the direction.</summary>
    public partial class DetailsViewSortDescription
    {
        public DetailsViewSortDescription(bool isDescending, MediaManager.ViewModel.MoColumns column)
        {
            IsDescending = isDescending;
            Column = column;
        }

        public bool IsDescending { get; }

        public MediaManager.ViewModel.MoColumns Column { get; }
    }

    public partial class TextBoxNormalInfo
    {
        public int MaxLength { get; set; }
    }

    public partial class Thumbnail
    {
        public object Size { get; set; }
    }

    public partial class TilesInfo
    {

        public int RowTilesCount_IncludingLeftSide { get; set; }
        public int RowTilesCount_WithoutLeftSide { get; set; }
    }

    public partial class TimelineInfo3
    {

        public double ZoomValue { get; set; }

        public double TotalWidthInPixels { get; set; }

        public BelsaTra.Utils.AllIntervals AllIntervals { get; set; }

        public double TotalTime { get; set; }
        public object ExportPartInterval { get; set; }

        public TormeraComponents.FileEditor.TimeInterval CurrentInterval { get; set; }

        public void Zoom(double arg1, double arg2)
        {
        }
    }

    public partial class ToList
    {
        public BelsaTra.Utils.FirstOrDefaultInfo2 FirstOrDefault(System.Func<object, bool> arg1)
        {
            return default;
        }
    }

    public partial class TormeraForeverGeneration
    {
    }

    public partial class Url
    {
    }


    public partial class VideoInfo
    {

        public BelsaTra.Utils.VideoStreams VideoStreams { get; set; } = new BelsaTra.Utils.VideoStreams();
        public BelsaTra.Utils.DefaultVideo DefaultVideo { get; set; }
    }

    public partial class VideoIntervals : System.Collections.Generic.List<TormeraComponents.FileEditor.TimeInterval>
    {
    }

    public partial class ViewOptionsInfo2
    {

        public bool IsMultipleSelectionEnabled { get; set; }
        public void IfSpecificPropertyChanged(System.Action onUpdateCheckBoxColumn, string arg2)
        {
            ManagedInterfaces.PropertyChangedHelper.IfPropertyChanged(this, this, onUpdateCheckBoxColumn, arg2);
        }
    }

    public partial class WindowOptions
    {
        public object SW_SHOW { get; set; } = 5;
    }

    public partial class WishesTree
    {

        public bool isAtLeastOneArtistWish()
        {
            return default;
        }

        public void stopCurrentWishlistFulfilling()
        {
        }

        public event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> PropertyChanged;

        public void switchExpandedState(TormeraComponents.WishItem arg1)
        {
        }

        public void UpdateVisibleItems()
        {
        }

        public System.Collections.Generic.IEnumerable<TormeraComponents.WishItem> GetAllWishes(System.Func<TormeraComponents.WishItem, bool> predicate)
        {
            return System.Linq.Enumerable.Where(new System.Collections.Generic.List<TormeraComponents.WishItem>(), predicate);
        }
        public void removeAllWishItemsFromCurrentWishlist()
        {
        }

        public void startWishlistFulfilling(object wishJobMediaType, object arg2)
        {
        }

        public void SetCriticalOperationsMediator(object arg1)
        {
        }

        public object Clipboard { get; set; }
    }


    public partial class QualityItem
    {

        public bool AsAudio { get; set; }

        public bool IsSelected { get; set; }
        public BelsaTra.Utils.Format Format { get; set; }
    }
}

namespace BelsaTra.RSControls
{
    public partial class VirtualizingBasePanelWithScrollInfo : System.Windows.Controls.VirtualizingPanel
    {

        protected virtual bool AllowHorizontalScrolling()
        {
            return default;
        }

        public void PageUp()
        {
        }

        public void PageDown()
        {
        }

        public System.Windows.Size _extent { get; set; }

        public double GetOffsetForFirstVisibleIndex(int nextIdx)
        {
            return default;
        }

        public double ViewportWidth { get; set; }

        public BelsaTra.Utils._offset _offset { get; set; } = new BelsaTra.Utils._offset();

        public BelsaTra.Utils._viewport _viewport { get; set; } = new BelsaTra.Utils._viewport();

        protected virtual System.Windows.Size GetChildSize(int itemIndex, System.Windows.Size panelSize)
        {
            return default;
        }

        protected virtual System.Windows.Point GetChildPos(int itemIndex)
        {
            return default;
        }

        protected virtual void GetVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            firstVisibleItemIndex = default;
            lastVisibleItemIndex = default;
        }

        protected virtual void GetExtendedVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            firstVisibleItemIndex = default;
            lastVisibleItemIndex = default;
        }

        protected virtual System.Windows.Size CalculateExtent(System.Windows.Size availableSize, int itemCount)
        {
            return default;
        }

        protected virtual void computeSizeOfItems()
        {
        }

        protected virtual void ArrangeChild(System.Windows.UIElement child, int itemIndex, System.Windows.Size finalSize)
        {
        }

        protected virtual double getWheelScrollSize()
        {
            return default;
        }

        protected virtual double getVerticalScrollLineSize()
        {
            return default;
        }

        public double ViewportHeight { get; set; }

        public virtual void MouseWheelDown()
        {
        }

        public virtual void MouseWheelUp()
        {
        }

        public virtual void LineDown()
        {
        }
        public virtual void LineUp()
        {
        }
    }
}
