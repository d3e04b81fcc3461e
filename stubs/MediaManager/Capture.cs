// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Capture
{
    public enum ActiveAudioPanel
    {
        MINIMIZED_PANEL,
        VISIBLE_PANEL,
        RecordingPanel,
        SourcesPanel,
        ActiveAudioPanelRecordingPanel,
        Startpage,
        RecordingSessionWindow,
    }

    public enum ActiveVideoPanel
    {
        BatchRecordingView,
        ShowRecordingView,
        ChooseSourceView,
        ItemsList,
        SourcesList,
        ItemsQueue,
        Preview,
    }

    public enum AdsCapability
    {
        Cut,
        Original,
    }

    public partial class AudioSession
    {

        public void startCaptureSession(Capture.CaptureSessionInfo sessionInfo, bool arg2)
        {
        }
        private System.Action sessionFinished;

        public void SetSessionEvents(object arg1, System.Action recordingContinuoslyAudioSessionFinished)
        {
            sessionFinished = recordingContinuoslyAudioSessionFinished;
        }

        public string SiteInfo { get; set; }
    }

    public partial class AudioSiteHint
    {
        public string Name { get; set; }
    }

    public partial class AudioSitesFactoryViewModel
    {
        public void StopSearching()
        {
        }
    }


    public partial class CaptureRecordingModeSelector
    {

        public string RecordingSourceKey { get; set; }
        public Capture.CaptureInfo CaptureInfo { get; set; } = new Capture.CaptureInfo();

        public void StopRecordingMode(CaptureRecordingMode @internal)
        {
        }

        public CaptureRecordingMode RecordingMode { get; set; }
    }

    public partial class CaptureSession
    {

        public bool IsStarted { get; set; }

        public Capture.CaptureSessionMethod Type { get; set; }

        public bool IsSessionStarted { get; set; }

        private System.Action sessionStarted;
        private System.Action sessionFinished;

        public void SetSessionEvents(System.Action sessionStarted, System.Action sessionFinished)
        {
            this.sessionStarted = sessionStarted;
            this.sessionFinished = sessionFinished;
        }

        public Capture.CurrentSessionInfo CurrentSessionInfo { get; set; } = new Capture.CurrentSessionInfo();

        public Capture.ICaptureDataModel DataModel { get; set; }

        public double DefaultTop { get; set; }

        public double DefaultLeft { get; set; }

        public double Top { get; set; }

        public double Left { get; set; }

        public void stopCaptureSession()
        {
        }
        public void startCaptureSession(Capture.CaptureSessionInfo sessionInfo, bool secondAudioTrack)
        {
        }

        public bool IsFeatureVisible { get; set; }

        public Capture.ItemSaver ItemSaver { get; set; } = new Capture.ItemSaver();

        public string Id { get; set; }
    }

    public partial class CaptureSessionInfo
    {

        public bool IsMainInGroup { get; set; }

        public Capture.PlayerApp PlayerApp { get; set; }

        public bool HasPlayerApp { get; set; }

        public string GroupName { get; set; }

        public Capture.Browsers Browsers { get; set; }

        public string HelpSection_Failed { get; set; }

        public string HelpSection_TipsAndTricks { get; set; }

        public string PlayerName { get; set; }

        public string SiteSourceKey { get; set; }

        public bool HideInitialTagsDialog { get; set; }

        public bool IsRequiresUrlInput { get; set; }

        public Capture.SiteHintBrowser InternalBrowser { get; set; }

        public string Instructions { get; set; }

        public string SiteUrl { get; set; }

        public string DetectedSiteUrl { get; set; }

        public bool IsInternalRecordingSupported { get; set; }

        public bool SupportDirectLinkDownload { get; set; }

        public bool IsQueuedRecording { get; set; }

        public string SiteName { get; set; }

        public bool IsMethod { get; set; }

        public bool AdultContent { get; set; }
        public Capture.CaptureSessionMethod Method { get; set; }

        public Capture.SiteHintPlayerType PlayerType { get; set; }

        public static Capture.CaptureSessionInfo getMethodSessionInfo(Capture.CaptureSessionMethod pickVideo, bool arg2 = false, bool arg3 = false)
        {
            return new Capture.CaptureSessionInfo { Method = pickVideo, IsMethod = true };
        }
    }

    public partial class CaptureSessionInfoGroup
    {

        public Capture.AllSitesHints AllSitesHints { get; set; }

        public bool IsCurrentlyOpened { get; set; }

        public bool HasLeftRightSites { get; set; }

        public Capture.CaptureSessionInfo FindSite(string sourceKey)
        {
            return default;
        }

        public void AddSite(Capture.SiteSessionInfo siteInfo)
        {
        }

        public Capture.CaptureSessionInfo RightSite { get; set; }

        public Capture.CaptureSessionInfo LeftSite { get; set; }

        public Capture.CaptureSessionInfo CenterSite { get; set; }

        public string GroupName { get; set; }

        public Capture.CaptureSessionInfo GetSiteHintFromGroupBySourcekey(string sourceKey)
        {
            return default;
        }

        public CaptureSessionInfoGroup(Capture.SiteSessionInfo siteHint)
        {
            GroupName = siteHint.GroupName;
        }

        public CaptureSessionInfoGroup()
        {
        }

        public void AddSiteHintIntoGroup(Capture.SiteSessionInfo siteHint)
        {
        }

        public bool IsLastSelected { get; set; }
        public Capture.MainSiteHint MainSiteHint { get; set; }
    }

    public partial class CaptureSessionItemCollection
    {

        public Capture.CapturedItem this[int arg1]
        {
            get { return default; }
            set { }
        }

        public int Count { get; set; }

        public void Add(Capture.CapturedItem item1)
        {
        }
        public event System.EventHandler<System.Collections.Specialized.NotifyCollectionChangedEventArgs> CollectionChanged;
    }

    public enum CaptureSessionMethod
    {
        SystemStream,
        Download,
        AnyPageNotProcessed,
        AnyPage,
        Chromium,
        SimpleBrowser,
        GetRadio,
        GetAudioOnly,
        GetAudioAndVideo,
        VideoPlayerAutoCropOnAlert,
        SCREEN_PICKER,
        SCREEN_RECORD,
        AUTOMATIC,
        MANUAL,
        AUDIO_SOUNDRECORDING_WITHTAGGING,
        AUDIO_SOUNDRECORDING_CONTINUOUSLY,
        AUDIO_INTERNET_RECORDING,
        CaptureSessionMethodRecording,
        SwitchToVideoWindow,
        Preset,
        Tagging,
        RecordScreenManual,
        RecordScreenAuto,
        PickVideo,
        SaveAll,
    }

    public partial class CaptureVideoMiniwindow
    {

        public void Close()
        {
        }

        public void Show()
        {
        }

        public CaptureVideoMiniwindow(Capture.ICaptureVideoDataModel captureVideoModel, Capture.ISaveAllVideoSession saveAllVideoSession, object browserSelectionViewModel, object videoRecordingSettings)
        {
        }

        public CaptureVideoMiniwindow()
        {
        }
        public Capture.ViewModelInfo ViewModel { get; set; }
    }

    public enum CaptureVideoRecordingMode
    {
        Batch,
        Normal,
        Record,
        Queued,
        Preview,
        Item,
    }

    public partial class CapturedItem
    {

        public bool IsRecording { get; set; }

        public void setVideoWasAlreadyRunningWhenRecordingStarted()
        {
        }

        public Capture.TormeraItem tormeraItem { get; set; }

        public bool CanSave { get; set; }

        public bool CanStop { get; set; }

        /// <summary>Ends the in-place edit: the edit buffer goes.</summary>
        public void CleanupEditableItem()
        {
            EditableItem = null;
        }

        /// <summary>Starts the in-place edit with an empty edit buffer (the library filled it from the item's tags).</summary>
        public void InitEditableItem()
        {
            EditableItem = new Capture.EditableItem();
        }

        public bool IsCompleted { get; set; }

        public void hideHint_VideoWasAlreadyRunningWhenRecordingStarted()
        {
        }

        public Capture.QueuedItemInfo QueuedItem { get; set; }

        public bool IsQueuedItem { get; set; }

        public bool IsEditItemMode { get; set; }

        public Capture.EditableItem EditableItem { get; set; }

        public void RestoreTags()
        {
        }

        public string BackupTrackNumber { get; set; }

        public string BackupAlbum { get; set; }

        public string BackupTitle { get; set; }

        public string BackupArtist { get; set; }

        public bool HasDirtyTags()
        {
            return default;
        }

        public bool IsAlbumEditMode { get; set; }

        public bool IsArtistEditMode { get; set; }

        public bool IsTitleEditMode { get; set; }

        public bool IsTrackNumberEditMode { get; set; }

        public void BackupTags()
        {
        }

        public Capture.TormeraItem TormeraItem { get; set; } = new Capture.TormeraItem();

        public Capture.CoreItemInfo CoreItem { get; set; } = new Capture.CoreItemInfo();
        public bool IsVideo { get; set; }

        public Capture.CaptureVideoRecordingMode RecordingMode { get; set; }

        public bool isActionAllowed(object actionSave)
        {
            return default;
        }

        public CapturedItem(CaptureCore.CaptureCoreItem arg1, object arg2)
        {
        }

        public Capture.CapturedItemType ItemType { get; set; }

        public CapturedItem(Capture.QueueDownloadItem queueItem, string arg2, Capture.CapturedItemType queuedItem)
        {
        }

        public CapturedItem()
        {
        }
    }

    public partial class CapturedItemAction
    {

        public static object FinishRecording { get; set; }

        public static object StartRecording { get; set; }

        public static object ActionSave { get; set; }

        public static object forceStartRecording { get; set; }
        public static object forceStopRecording { get; set; }
    }

    public enum CapturedItemType
    {
        Proposals,
        Queue,
        Recordings,
        CaptureTypeVideo,
        CaptureTypeAudio,
        RecordedVideo,
        RecordedAudio,
        Video,
        QueuedItem,
    }

    public partial class CapturedItem_Design
    {

        public CapturedItem_Design(int arg1, string arg2, SolneTor.ProcessingStateType preProcessing, string arg4)
        {
        }
        public CapturedItem_Design()
        {
        }
    }

    public partial class CatchVideoType
    {
    }

    public partial class CommonAudioVideoDataModel : System.ComponentModel.INotifyPropertyChanged
    {

        public event System.Action OnSessionInformationsReceived;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public System.Collections.Generic.List<Capture.SiteSessionInfo> getAllSites()
        {
            return new System.Collections.Generic.List<Capture.SiteSessionInfo>();
        }

        public Capture.CaptureSessionInfo LastCaptureSession { get; set; }

        public string LastSelectedSessionId { get; set; }

        public void giveFeedback()
        {
        }

        public System.Collections.Generic.List<Capture.SiteSessionInfo> GetCustomSites()
        {
            return new System.Collections.Generic.List<Capture.SiteSessionInfo>();
        }

        public System.Collections.Generic.List<Capture.SiteSessionInfo> GetCaptureSites()
        {
            return new System.Collections.Generic.List<Capture.SiteSessionInfo>();
        }

        public string LastSelectedSiteHintSourceKey { get; set; }

        public void setLastSelectedSession(Capture.CaptureSessionInfo lastSessionInfo)
        {
            LastCaptureSession = lastSessionInfo;
        }

        public Capture.SpeedDetector SpeedDetector { get; set; } = new Capture.SpeedDetector();
        /// <summary>The model's kept session of that method; none for a method it holds no session of.</summary>
        public virtual Capture.CaptureSession GetCaptureSession(Capture.CaptureSessionMethod sessionType)
        {
            return default;
        }

        public System.Collections.Generic.IEnumerable<Capture.CapturedItem> FilteredItems { get; set; }

        private bool isNormalView;

        public bool IsNormalView { get { return isNormalView; } set { isNormalView = value; RaisePropertyChanged(nameof(IsNormalView)); } }

        public bool IsFeatureEnabled { get; set; }

        public Capture.CaptureSessionMethod LastSelectedSessionType { get; set; }

        public ManagedInterfaces.LastSelected WhatWasSelectedLast { get; set; }

        public Capture.SiteSessionInfo FindSite(string siteHintSourceKey)
        {
            return default;
        }
    }

    public partial class ContentRetrievingMode
    {
        public string Id { get; set; }

        public bool IsDefault { get; set; }
    }

    public partial interface ICaptureAudioDataModel
    {

        Capture.RecordingOperation RecordingOperation { get; set; }

        Capture.FilteredCapturedItems FilteredItems { get; set; }

        bool ShowItemsInTableView { get; set; }

        void giveFeedback();

        Capture.CbUpdate CbUpdate { get; set; }

        Capture.SoundRecordingInfo SoundRecording { get; set; }

        string LastSelectedSiteHintName { get; set; }

        ManagedInterfaces.AudioSessionType LastSelectedSessionType { get; set; }

        Capture.SiteHints SiteHints { get; set; }

        object GetCaptureSession(Capture.CaptureSessionMethod sessionType);

        void setIsSessionTagsActive(bool arg1);

        void setCurrentSessionTags(Capture.SessionTags sessionTags);

        bool IsSessionTagsActive { get; set; }

        Capture.SessionTags CurrentSessionTags { get; set; }

        System.Collections.Generic.Dictionary<string, string> GetGenreDictionary();

        TormeraCapture.Shared.InternalRecording.InternalRecordingViewModel InternalRecording { get; set; }

        Capture.CaptureSession ActiveSession { get; set; }

        void DownloadLink(string url, System.Collections.Generic.List<TormeraComponents.PrimaryAlternativeQualityFormat> arg2, bool asAudio, Capture.CapturedItem item);

        System.Collections.Generic.List<TormeraComponents.AlternativeQualityFormat> GetLinkAlternativeQualityFormats(string url);

        bool HasRecordedOrQueuedItems();

        Capture.AudioSession SoundRecordingContinuoslyAudioSession { get; set; }

        Capture.InternetRecordingAudioSession InternetRecordingAudioSession { get; set; }

        Capture.SoundRecordingWithTaggingAudioSession SoundRecordingWithTaggingAudioSession { get; set; }

        Capture.ItemsStatusViever ItemsStatusViever { get; set; }

        Capture.DownloadingQueue DownloadingQueue { get; set; }
        Capture.RecordingModeSelector RecordingModeSelector { get; set; }

        ManagedInterfaces.LastSelected WhatWasSelectedLast { get; set; }

        Capture.ActiveAudioPanel ActivePanel { get; set; }

        void SetActivePanel(Capture.ActiveAudioPanel recordingSessionWindow, bool arg2 = false, bool arg3 = false);

        void ReportResolvingStatus(int count, object preview, string associatedSourceKey, string info, bool arg5);
    }

    public partial interface ICaptureDataModel
    {

        void DeleteAllItems(bool arg1);

        void DeleteItem(bool arg1, Capture.CapturedItem item, bool arg3);

        void AutotagMovie(Capture.CapturedItem capturedItem);

        object MostRecentItemsCount { get; set; }

        void DeleteFinishedItems(bool arg1);

        void StopItems(System.Collections.Generic.List<Capture.CapturedItem> selectedItems);

        void SaveItems(System.Collections.Generic.List<Capture.CapturedItem> selectedItems);

        bool AreAllItemsDownloading(System.Collections.Generic.List<Capture.CapturedItem> selectedItems);

        bool DeleteItems(bool arg1, System.Collections.Generic.List<Capture.CapturedItem> selectedItems, bool deleteFromMop = false);

        bool ForceDeleteItems(bool arg1, System.Collections.Generic.List<Capture.CapturedItem> selectedItems, bool deleteFromMop);

        bool AskDeleteFilesDlg(int count);

        bool SetItemTags(Capture.CapturedItem capturedItem, SolneTor.TagsInformation newTags);

        void StartCaptureSession(Capture.CaptureSessionInfo sessionInfo, bool arg2);

        ManagedInterfaces.IDomainRecognizer DomainRecognizer { get; set; }

        Capture.ICaptureVideoDataModel VideoDataModel { get; set; }

        bool DoActionForCaptureItem(object pickedItem, object startRecording);
    }

    public partial interface ICaptureSessionItemCollection
    {
    }

    public partial interface ICaptureVideoDataModel
    {

        Capture.CaptureSession ActiveSession { get; set; }

        Capture.CbUpdate CbUpdate { get; set; }

        System.Collections.Generic.IEnumerable<Capture.SiteSessionInfo> GetCaptureSites();

        System.Action giveFeedback { get; set; }

        string LastSelectedSiteHintName { get; set; }

        ManagedInterfaces.VideoSessionType LastSelectedSessionType { get; set; }

        Capture.SiteHints SiteHints { get; set; }

        void SetNormalSubmodeView(CaptureVideoNormalSubmode normalSubmode);

        Capture.FilteredItemsInfo FilteredItems { get; set; }

        bool IsTVRecordingStarted { get; set; }

        object InfoBoxSettings { get; set; }

        ManagedInterfaces.ICaptureVideoConfig Config { get; set; }

        Capture.QueuedMode QueuedMode { get; set; }

        Capture.CaptureRecordingModeSelector RecordingModeSelector { get; set; }

        Capture.IRecordScreenVideoSession RecordScreenManualVideoSession { get; set; }

        Capture.IRecordScreenVideoSession RecordScreenAutoVideoSession { get; set; }

        Capture.ISaveAllVideoSession SaveAllVideoSession { get; set; }
        Capture.IPickVideoSession PickVideoSession { get; set; }

        Capture.SiteSessionInfo FindSite(string siteHintSourceKey);

        bool IsNormalSubmode_ChooseSource { get; set; }

        bool IsRecordingMode_Normal { get; set; }

        void DownloadLink(string url, object arg2, bool bEncodeAudio);

        ManagedInterfaces.LastSelected WhatWasSelectedLast { get; set; }

        BelsaTra.Utils.EVideoFilterType CurrentVideoFilter { get; set; }

        void setCurrentVideoFilter(BelsaTra.Utils.EVideoFilterType currentFilterType);

        void SetFilterText(string newText);

        Capture.LinkDescription GetLinkDescription(string searchQuery);

        bool IsFeatureEnabled { get; set; }

        Capture.VideoRecordingBase VideoRecording { get; set; }

        void SetActivePanel(Capture.ActiveVideoPanel itemsQueue, bool force);

        Capture.ActiveVideoPanel ActivePanel { get; set; }

        void SetRecordingMode(Capture.CaptureVideoRecordingMode arg1);

        Capture.CaptureVideoRecordingMode RecordingMode { get; set; }

        bool CanFilterVisibleItems { get; set; }

        string SearchUrl { get; set; }

        bool CanStartRecording();

        string LastSelectedSessionId { get; set; }

        object HasVisibleItems { get; set; }

        TormeraCapture.RecordingItems RecordingItems { get; set; }

        void ApplyCurrentFilters();

        void UpdateItemsStatus();
    }

    public partial interface ICaptureVideoQueuedRecording
    {

        bool IsRunning { get; set; }

        object TrackCount { get; set; }
        object CurrentTrackNumber { get; set; }
    }

    public partial interface ICapturedItemSaver
    {
        void StopOrFinalizeItem(Capture.CapturedItem arg1, System.IntPtr ownerHandle);
    }

    public partial interface IInfoBoxController
    {
    }

    public partial interface IMergedObservableCollection<T>
    {

        Capture.SubCollection2 SubCollection2 { get; set; }

        int Count { get; set; }

        Capture.SubCollection1 SubCollection1 { get; set; }
        event System.Action<int, System.Collections.Specialized.NotifyCollectionChangedEventArgs> MergedCollectionChanged;
    }

    public partial interface IPickVideoSession
    {

        void ResetSession();

        void SetSessionEvents(System.Action pickVideoSessionStarted, System.Action pickVideoSessionFinished);

        Capture.CapturedItems CapturedItems { get; set; }

        BelsaTra.Utils.PickedLiveStreamingVideoItemMonitor PickedLiveStreamingItemMonitor { get; set; }
        bool WorkingInLiveStemingMode { get; set; }
    }

    public partial interface IPickVideoSticker
    {

        bool IsAutoHidden { get; set; }

        bool HasAutoHide { get; set; }

        Capture.ItemSaver ItemSaver { get; set; }

        void onVideoStickerWindowClosed();

        bool IsAttached { get; set; }

        bool IsAlert { get; set; }

        bool IsLocked { get; set; }

        event System.Action LocationChanged;

        event System.Action<bool> IsVisibleChanged;

        BelsaTra.Utils.IVideoStickerHeader Header { get; set; }
        BelsaTra.Utils.IVideoStickerFrame Frame { get; set; }
    }

    public partial interface IPickVideoStickerWindow
    {
    }

    public partial interface IPickVideoStickerWindowCreator
    {
    }

    public partial interface IRecordScreenVideoSession
    {

        bool IsRecording();

        bool HasRecordingStalled();

        bool HasRecordingReachedMaxDuration();

        bool HasDetectedPlayback();

        Capture.RecordScreenVideoSessionState State { get; set; }

        void stopCaptureSession();

        string Id { get; set; }

        double Height { get; set; }

        double DefaultTop { get; set; }

        double DefaultLeft { get; set; }

        double Width { get; set; }

        double Top { get; set; }

        double Left { get; set; }

        void Finish();

        void SetVideoDetectionMinLeft(int minLeft);

        void SetVideoDetectionMinTop(int minTop);

        event System.Action VideoDetectionEnded;

        event System.Action VideoDetectionStarted;

        Capture.DataModelInfo7 DataModel { get; set; }

        void SetSessionEvents(System.Action recordScreenAutoVideoSessionStarted, System.Action recordScreenAutoVideoSessionFinished);

        bool IsRegularScreenRecording { get; set; }

        void cancelAutoStopTimer();

        void activateAutoStopTimer();

        void editAutoStopTimer();

        void DetectVideo();

        bool WaitForSound { get; set; }

        void removeVideoDetectionEvents(System.Action recordScreenVideoSession_VideoDetectionStarted, System.Action recordScreenVideoSession_VideoDetectionEnded);

        void addVideoDetectionEvents(System.Action recordScreenVideoSession_VideoDetectionStarted, System.Action recordScreenVideoSession_VideoDetectionEnded);
        Capture.IRecordScreenVideoSticker Sticker { get; set; }

        object SystemStats { get; set; }

        object CurrentSessionInfo { get; set; }

        Capture.CaptureSessionMethod Type { get; set; }
    }

    public partial interface IRecordScreenVideoSticker
    {

        BelsaTra.Utils.IVideoStickerFrame Frame { get; set; }

        Capture.Area Area { get; set; }

        bool IsMinimalistic { get; set; }

        BelsaTra.Utils.IVideoStickerHeader Header { get; set; }

        int BorderThickness { get; set; }

        bool IsAlert { get; set; }

        bool IsLocked { get; set; }

        bool IsVisible { get; set; }

        event System.Action LocationChanged;
        event System.Action<bool> IsVisibleChanged;

        BelsaTra.Utils.IVideoStickerHeader MinimalisticHeader { get; set; }

        BelsaTra.Utils.IVideoStickerHeader FullFeaturedHeader { get; set; }
    }

    public partial interface ISaveAllVideoSession
    {

        void ResetSession();

        void SetSessionEvents(System.Action saveAllVideoSessionStarted, System.Action saveAllVideoSessionFinished);
        System.Collections.ObjectModel.ObservableCollection<Capture.CapturedItem> CapturedItems { get; set; }
    }

    public partial interface IVideoRecordingTimer
    {
    }

    public partial interface IVideoSticker
    {
        bool IsVisible { get; set; }
    }

    public enum InfoBoxMode
    {
        SelectDirectDownload,
        Preview,
        SiteUpdateAvailable,
        StartRecording,
        AuthentificationRequired,
        SettingsChanged,
        Normal,
        OptionsSwitching,
        InfoBoxMode_PlayMedia,
        InfoBoxMode_PluginRecord,
    }

    public enum InfoBoxType
    {
        Video,
        InfoBoxType_Plugins,
    }

    public partial class InternetRecordingAudioSession : Capture.AudioSession
    {

        public double Height { get; set; }

        public double DefaultTop { get; set; }

        public double DefaultLeft { get; set; }

        public double Width { get; set; }

        public double Top { get; set; }

        public double Left { get; set; }


        public void StartCaptureSessionRecording()
        {
        }

        private System.Func<string, bool>[] crossPluginsFuncs;

        public void SetCrossPluginsFunc(System.Func<string, bool> isRelatedPluginExists, System.Func<string, bool> connectRelatedPlugin, System.Func<string, bool> disconnectRelatedPlugin)
        {
            crossPluginsFuncs = new[] { isRelatedPluginExists, connectRelatedPlugin, disconnectRelatedPlugin };
        }

        private System.Action internetRecordingSessionFinished;

        public void SetSessionEvents(object arg1, System.Action internetRecordingAudioSessionFinished)
        {
            internetRecordingSessionFinished = internetRecordingAudioSessionFinished;
        }
        public void stopCaptureSession()
        {
        }

        public object CurrentSessionInfo { get; set; }

        public void SetRecordingState(Capture.SoundRecordingState internetRecordingDuringPlaying, bool arg2)
        {
        }
    }

    public partial class LaunchParams
    {

        public bool PrepareForAdvancedSplitting { get; set; }

        public bool ApplySubtitlesWorkaround { get; set; }

        public bool PrepareForHighSpeedVideoRecording { get; set; }

        public bool PrepareForVideoRecording { get; set; }

        public bool Maximized { get; set; }

        public bool FullScreen { get; set; }

        public bool Restart { get; set; }

        public bool ForceFullHD { get; set; }

        public bool NoSandbox { get; set; }
        public string Url { get; set; }
    }

    public partial class LinkDescription
    {

        public string ThumbnailUrl { get; set; }

        public string Url { get; set; }

        public string AssociatedSourceKey { get; set; }
        public System.Collections.Generic.List<TormeraComponents.AlternativeQualityFormat> AlternativeQualityFormats { get; set; }

        public object ClipUID { get; set; }

        public object Source { get; set; }

        public string TrackNumber { get; set; }

        public object Duration { get; set; }

        public string Title { get; set; }

        public object AssociatedPluginName { get; set; }

        public string FullTitle { get; set; }

        public string Album { get; set; }

        public string Artist { get; set; }
    }

    public partial class OtherVideoRecordingType
    {
    }

    public enum PresetTagsResponse
    {
        OK,
        SETTAGS,
        CANCEL,
    }

    public partial class QueueDownloadItem
    {

        public event System.Action<Capture.QueueDownloadItem> OnTagsFinishedOrCanceled;

        public string AssociatedSourceKey { get; set; }

        public bool IsRelated { get; set; }
        public Capture.LinkDescription LinkDescription { get; set; }

        public object AssociatedPluginName { get; set; }

        public object Url { get; set; }
    }

    public enum QueueDownloadItemTaggingState
    {
        NoWork,
    }

    public enum RecordScreenVideoSessionState
    {
        Finalizing,
        Detecting,
        Init,
        Cleanup,
        AutoSetup,
        ManualSetup,
        DiscForward,
        Saving,
        Error,
        Searching,
        Starting,
        Done,
        Recording,
        Waiting,
        Stopped,
        Finished,
    }

    public partial class RecordingQualityProfile
    {

        public int BitRate { get; set; }

        public int BitsPerSample { get; set; }

        public int SampleRate { get; set; }
        public bool IsLossless { get; set; }

        public string Title { get; set; }

        public string Id { get; set; }

        public object AbstractQualityProfile { get; set; }

        public string SuggestedEncodingProfile { get; set; }
    }

    public partial class RecordingSpeed
    {

        public int AccurateSpeed { get; set; }

        public bool IsShowWarning { get; set; }

        public string Id { get; set; }

        public string Title { get; set; }

        public bool IsDefault { get; set; }
        public uint Speed { get; set; }

        public bool IsDefaultForHighSpeedRecording { get; set; }
    }


    public partial class RunningParams
    {

        public bool SubtitlesWorkaroundApplied { get; set; }

        public bool ForceFullHD { get; set; }

        public bool IsPreparedForVideoRecording { get; set; }

        public bool IsAdvancedSplittingAvailable { get; set; }

        public bool IsPreparedForHighSpeedVideoRecording { get; set; }
        public bool NoSandbox { get; set; }
    }

    public partial class Server_CaptureSiteData
    {

        public Server_CaptureSiteData(string arg1, string empty, Capture.CaptureSessionMethod switchToVideoWindow, string arg4)
        {
        }
        public Server_CaptureSiteData()
        {
        }
    }

    public partial class SessionTags
    {

        public bool AutoIncrementTrackNumber { get; set; }

        public string Genre { get; set; }

        public int Year { get; set; }

        public string Album { get; set; }
        public string Artist { get; set; }
    }

    public partial class SiteHintBrowser
    {

        public Capture.RecordingSpeedsInfo RecordingSpeeds { get; set; }

        public string AddonUrlForFullHD { get; set; }

        public string AddonNameForFullHD { get; set; }

        public bool IsAbleForceFullHD { get; set; }

        public bool DoesSubtitleCaptureRequireWorkaround { get; set; }

        public bool IsAbleSubtitleCapture { get; set; }

        public bool IsVideoRecordable { get; set; }

        public bool IsAdvancedSplittingSupported { get; set; }

        public bool IsHighSpeedVideoRecordingSupported { get; set; }

        public bool IsSandboxable { get; set; }

        public bool IsDefault { get; set; }

        public bool IsInstalled { get; set; }

        public string Name { get; set; }

        public bool IsProtected { get; set; }

        public virtual bool Launch(string url)
        {
            return default;
        }

        public virtual bool Kill()
        {
            return default;
        }

        public virtual bool IsRunning()
        {
            return default;
        }

        public virtual bool Close()
        {
            return default;
        }
        public string Id { get; set; }

        public Capture.LaunchParams LaunchParams { get; set; }
    }

    public enum SiteHintPlayerType
    {
        WebContent,
        Web,
        Browser,
        Player,
        Site,
    }

    public partial class SiteSessionInfo
    {

        public System.Collections.Generic.IEnumerable<Capture.SiteHintBrowser> Browsers { get; set; } = new System.Collections.Generic.List<Capture.SiteHintBrowser>();

        public string SiteName { get; set; }

        public string SiteUrl { get; set; }

        public SiteSessionInfo(Capture.Server_CaptureSiteData arg1)
        {
        }

        public SiteSessionInfo()
        {
        }
        public string GroupName { get; set; }

        public string SiteUrlForFavIcon { get; set; }

        public System.Windows.Media.Imaging.BitmapSource DarkSkinsLogoBitmapSource { get; set; }
    }

    public enum SoundContentType
    {
        Music,
        Podcast,
        Audiobook,
    }

    public partial class SoundRecordingAudioSession : Capture.AudioSession
    {

        public Capture.SoundRecordingState RecordingState { get; set; }

        public event System.Action<Capture.SoundRecordingState> OnRecordingStateChanged;

        public Capture.SoundRecordingBase SoundRecording { get; set; }
    }

    public partial class SoundRecordingBase
    {

        public bool CanHaveOptimizationsForAudiobooks { get; set; }

        public bool CanHaveHighSpeedHooking { get; set; }

        public SoundRecordingBase(object arg1)
        {
        }

        public SoundRecordingBase()
        {
        }

        protected virtual Capture.SoundRecordingStream CreateStream(int streamId)
        {
            return default;
        }

        public virtual bool IsHighSpeedHookingEnabled { get; set; }

        public virtual bool IsHooking { get; set; }

        public double CustomRecordingSpeed { get; set; }

        public int RecommendedRecordingSpeed { get; set; }

        public int AccurateRecordingSpeed { get; set; }

        public bool IsRecommendedRecordingSpeed { get; set; }

        public bool CanChangeRecordingSpeed { get; set; }

        public int SelectedRecordingSpeedIndex { get; set; }

        public bool IsNormalRecordingSpeed { get; set; }

        public bool IsOptimizedForAudiobooks { get; set; }

        public event System.Action<string> OnSoundRecordingSettingChanged;
        public event System.Action OnSoundRecordingStarted;

        public bool IsActive { get; set; }

        public uint StudioQualitySampleRate { get; set; }

        public bool IsStudioQualityRecordingEnabled { get; set; }

        public object RecordingQualityProfileId { get; set; }

        public object RecordingQualityProfileTitle { get; set; }
    }

    public enum SoundRecordingState
    {
        RecordingStreams,
        SoundRecordingStateRecording,
        CompletedByError,
        Completed,
        WaitForSoundFromStreams,
        WaitForStreams,
        InternetRecordingDuringPlaying,
    }

    public partial class SoundRecordingStream
    {
    }

    public partial class SoundRecordingWithTaggingAudioSession : Capture.SoundRecordingAudioSession
    {

        public SoundRecordingWithTaggingAudioSession(object arg1)
        {
        }

        public SoundRecordingWithTaggingAudioSession()
        {
        }

        public virtual Capture.PresetTagsResponse AskSetSessionTags()
        {
            return default;
        }

        public virtual Capture.SoundRecordingBase SoundRecording { get; set; } = new Capture.SoundRecordingBase();

        public void StartCaptureSessionRecording()
        {
        }

        public Capture.DataModelInfo4 DataModel { get; set; } = new Capture.DataModelInfo4();

        private System.Func<string, bool>[] crossPluginsFuncs;

        public void SetCrossPluginsFunc(System.Func<string, bool> isRelatedPluginExists, System.Func<string, bool> connectRelatedPlugin, System.Func<string, bool> syncDisconnectRelatedPlugin)
        {
            crossPluginsFuncs = new[] { isRelatedPluginExists, connectRelatedPlugin, syncDisconnectRelatedPlugin };
        }

        private System.Action taggingSessionFinished;

        public void SetSessionEvents(object arg1, System.Action soundRecordingWithTaggingAudioSessionFinished)
        {
            taggingSessionFinished = soundRecordingWithTaggingAudioSessionFinished;
        }
        public void stopCaptureSession()
        {
        }

        public Capture.SoundRecordingState RecordingState { get; set; }
    }

    public enum SpeechBoostMode
    {
        High,
        Medium,
        Low,
        HighDialogue,
        Manual,
    }

    public partial class StringFormatWithDefaultValueConverter
    {

        public string DefaultValue { get; set; }
        public string FormatValue { get; set; }

        public object Convert(object siteName, object arg2, object arg3, object arg4)
        {
            return default;
        }
    }


    public partial class VideoRecordingBase
    {
        public enum SubtitleModes
        {
        Original,
        Enabled,
        DownloadExternal,
        DontRecord,
        DownloadIntegrated,
        ConvertAndBurnToVideo,
        }
    }

    public partial class VideoSession
    {

        public void StartCaptureSessionRecording()
        {
        }

        public bool IsRecordingStarted { get; set; }

        public void stopCaptureSession()
        {
        }

        public bool IsSessionStarted { get; set; }

        public bool SessionActivatedByExternalLink { get; set; }

        public bool HasItems { get; set; }

        public Capture.DataModelInfo6 DataModel { get; set; }

        public static bool SimulateVideoFailureOnPerformanceButton { get; set; }

        public bool UseDirectLinkDownloading { get; set; }

        public bool CanChangeRecordingSettings { get; set; }
        public Capture.CaptureSessionInfo CurrentSessionInfo { get; set; }

        public Capture.CaptureSessionMethod Type { get; set; }
    }

    public partial class VideoSiteHint
    {
        public string Name { get; set; }
    }

    public partial class VideoSitesFactoryViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void StopSearching()
        {
        }

        public event System.Action<bool, string, string> OnVideoSitesViewChanged;

        public void InitializeSiteHintsMonitoring()
        {
        }

        public VideoSitesFactoryViewModel(Capture.ICaptureVideoDataModel videoDataModel, ManagedInterfaces.IDomainRecognizer domainRecognizer, object browserSelectionViewModel)
        {
            DomainRecognizer = domainRecognizer;
        }

        public ManagedInterfaces.IDomainRecognizer DomainRecognizer { get; private set; }

        public VideoSitesFactoryViewModel()
        {
        }

        public void StartStopOpenedSourcesListener(bool arg1)
        {
        }

        private string searchQuery;
        public string SearchQuery { get { return searchQuery; } set { searchQuery = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(SearchQuery))); } }
        private Capture.CaptureSessionInfo lastSessionInfo;
        public Capture.CaptureSessionInfo LastSessionInfo { get { return lastSessionInfo; } set { lastSessionInfo = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(LastSessionInfo))); } }

        public void ChangeSiteHintsGroupsLogicDueToRecordingMode(TormeraCapture.Shared.SiteHint.SiteHintGroupsView groupsView)
        {
        }
    }

    public partial class AllSitesHints
    {
    }

    public partial class Area
    {

        public int Height { get; set; }

        public int Width { get; set; }

        public int Top { get; set; }
        public int Left { get; set; }
    }

    public partial class AudioDataModel
    {

        public Capture.CbUpdate CbUpdate { get; set; }

        private bool canFilterVisibleItems;
        public bool CanFilterVisibleItems { get { return canFilterVisibleItems; } set { canFilterVisibleItems = value; RaisePropertyChanged(nameof(CanFilterVisibleItems)); } }

        public void setIsSessionTagsActive(bool arg1)
        {
            IsSessionTagsActive = arg1;
        }

        public void setCurrentSessionTags(Capture.SessionTags sessionTags)
        {
            CurrentSessionTags = sessionTags;
        }

        public bool IsSessionTagsActive { get; set; }

        public Capture.SessionTags CurrentSessionTags { get; set; } = new Capture.SessionTags();

        public Capture.CaptureSession ActiveSession { get; set; }

        public void SetFilterText(string newText)
        {
        }

        public Capture.LinkDescription GetLinkDescription(string searchQuery)
        {
            return default;
        }

        public void JoinItems(System.Collections.Generic.List<Capture.CapturedItem> items)
        {
        }

        public Capture.ConfigInfo Config { get; set; } = new Capture.ConfigInfo();

        public bool ShowItemsInTableView { get; set; }

        public Capture.SoundRecordingInfo SoundRecording { get; set; } = new Capture.SoundRecordingInfo();

        public Capture.DownloadingQueue DownloadingQueue { get; set; } = new Capture.DownloadingQueue();

        public Capture.RecordingModeSelector RecordingModeSelector { get; set; } = new Capture.RecordingModeSelector();

        public Capture.SoundRecordingWithTaggingAudioSession SoundRecordingWithTaggingAudioSession { get; set; } = new Capture.SoundRecordingWithTaggingAudioSession();
        private readonly System.Collections.Generic.Dictionary<string, string> genreDictionary = new System.Collections.Generic.Dictionary<string, string>();

        public System.Collections.Generic.Dictionary<string, string> GetGenreDictionary()
        {
            return genreDictionary;
        }

        public object HasVisibleItems { get; set; }
    }

    public partial class Browsers
    {
    }

    public partial class CaptureInfo
    {
        public bool HasPlayerApp { get; set; }

        public string CouldNotProcessUrlErrorText { get; set; }
    }

    public partial class CapturedItems
    {
        public int Count { get; set; }
    }

    public partial class CbUpdate
    {
        public void Apply()
        {
        }
    }

    public partial class CoreItemInfo
    {

        public System.DateTime RecTime { get; set; }

        public string Domain { get; set; }

        public Capture.ComparableSizeInfo ComparableSizeInfo { get; set; }

        public bool HasEncodingError { get; set; }

        public bool HasPerformanceIssue { get; set; }

        public int MetaWebId { get; set; }

        public string SessionId { get; set; }

        public string DownloadUrl { get; set; }

        public bool HasUserDescription { get; set; }

        public string Name { get; set; }

        public bool IsSoundcardCaptured { get; set; }

        public string Description { get; set; }

        public bool IsVideoWindowValid { get; set; }

        public bool IsVideo { get; set; }

        public string SessionName { get; set; }

        public Capture.VideoRecordingFeedbackInfo VideoRecordingFeedback { get; set; }

        public string TotalCompletedInfo { get; set; }

        public object PreviewLiveThumbnail { get; set; }

        public void hideFrameRateDifferentThenInOptionsHint()
        {
        }

        public void setItemDisplayData(Capture.CapturedItem item)
        {
        }

        public Capture.ItemData4PPQ ItemData4PPQ { get; set; }

        public bool IsTagged { get; set; }

        public CaptureCore.TagsSource TagsSource { get; set; }

        public object GroupName { get; set; }

        public string PluginName { get; set; }
        public Capture.TagsInfo Tags { get; set; } = new Capture.TagsInfo();

        public double ItemFrameRate { get; set; }

        public object DomainInfo { get; set; }

        public string SiteUrlForFavIcon { get; set; }
    }

    public partial class CurrentSessionInfo
    {

        public System.Collections.Generic.List<Capture.PlayerApp> PlayerApps { get; set; }

        public string RedefinedAudioEncodingProfileName { get; set; }

        public object QualityProfiles { get; set; }

        public bool HasQualityProfiles { get; set; }

        public Capture.PlayerApp PlayerApp { get; set; }
        public string GroupName { get; set; }

        public string SiteSourceKey { get; set; }

        public string SiteUrl { get; set; }
    }

    public partial class DataModelInfo4
    {
        public void ManuallyEnforceNonHsdSystemDefaultPlaybackDevice()
        {
        }
    }

    public partial class DataModelInfo6
    {
        public Capture.ICaptureVideoDataModel VideoDataModel { get; set; }
    }

    public partial class DataModelInfo7
    {
        public void ManuallyEnforceNonHsdSystemDefaultPlaybackDevice()
        {
        }
    }

    public partial class DownloadingQueue : BelsaTra.Utils.DownloadingQueueViewModel
    {

        public Capture.QueueItems QueueItems { get; set; } = new Capture.QueueItems();

        public void StopTheQueueDownloading(bool arg1)
        {
        }
        public void AddToQueueAsync(System.Collections.Generic.List<Capture.LinkDescription> linksDescription)
        {
        }
    }

    /// <summary>The video model's filtered items, the list its view shows: none recorded.</summary>
    public partial class FilteredItemsInfo : System.Collections.ObjectModel.ObservableCollection<Capture.CapturedItem>
    {
    }

    /// <summary>The audio model's filtered items, the list its view shows: none recorded.</summary>
    public partial class FilteredCapturedItems : System.Collections.ObjectModel.ObservableCollection<Capture.CapturedItem>
    {
    }


    public partial class Id
    {
    }

    public partial class ItemSaver
    {

        public void StopOrFinalizeItem(Capture.CapturedItem item, System.IntPtr hWnd)
        {
        }
        public void SaveItem(Capture.CapturedItem item)
        {
        }

        public void DeleteItem(bool forceListItemRemove, Capture.CapturedItem item, bool forceItemWasLinked)
        {
        }
    }

    public partial class ItemsStatusViever
    {
        public Capture.ActionMessenger ActionMessenger { get; set; } = new Capture.ActionMessenger();
    }

    public partial class MainSiteHint
    {

        public Capture.SectionInfo Section { get; set; }

        public string SiteSourceKey { get; set; }

        public Capture.SiteName SiteName { get; set; }
        public bool AdultContent { get; set; }
    }

    public partial class NormalView
    {
        public Capture.TabNormalRecording tabNormalRecording { get; set; }
    }

    public partial class PlayerApp : BelsaTra.Utils.SiteHintPlayerApp
    {
        public void Launch()
        {
        }

        public System.Collections.Generic.List<Capture.RecordingSpeed> RecordingSpeeds { get; set; }
    }

    public partial class QueuedItemInfo
    {

        public string AssociatedSourceKey { get; set; }

        public void StopItemTagging()
        {
        }

        public event System.Action<Capture.QueueDownloadItem> OnTagsFinishedOrCanceled;

        public Capture.QueueDownloadItemTaggingState ItemTaggingState { get; set; }
        public string AssociatedPluginName { get; set; }

        public object StartItemTagging(Capture.TagsInfo tags)
        {
            return default;
        }
    }

    public partial class QueuedMode
    {

        public bool IsQueueRecordable(string url)
        {
            return default;
        }

        public System.Threading.Tasks.Task AddItemToQueueAsync(string url, string title, string portalName, bool arg4)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void RemoveRecordingItem(Capture.CapturedItem item)
        {
        }

        public void SkipCurrentTrack()
        {
        }

        public bool IsStarted { get; set; }

        public void Start(Capture.VideoSession activeVideoSession, string selectedBrowserId, Capture.LaunchParams launchParams)
        {
        }

        public void Stop()
        {
        }
        public Capture.QueuedItemsInfo QueuedItems { get; set; } = new Capture.QueuedItemsInfo();

        public void RemovedQueuedItem(object videoItem)
        {
        }
    }

    public partial class RecordingModeSelector : Capture.CaptureRecordingModeSelector
    {

        public void StopRecordingMode(CaptureRecordingMode downloadingQueue)
        {
        }

        public CaptureRecordingMode RecordingMode { get; set; }

        public event System.Action<CaptureRecordingMode> OnRecordingModeChanged;

        public void StartRecordingMode(CaptureRecordingMode downloadInternetRecording, object currentSessionInfo)
        {
        }
    }

    public partial class RecordingOperation
    {
        public void StopRecordingOperation()
        {
        }
    }

    public partial class SiteHints
    {
        public System.Collections.IEnumerable Sites { get; set; } = new object[0];
    }

    public partial class SoundRecordingInfo
    {
        public bool IsActive { get; set; }
    }

    public partial class SpeedDetector
    {
        public void Start()
        {
        }
    }

    public partial class SubCollection1
    {
        public int Count { get; set; }
    }

    public partial class SubCollection2
    {
        public object Count { get; set; }
    }

    public partial class TormeraItem
    {

        public bool IsCaching { get; set; }

        public string TormeraID { get; set; }

        public bool IsFailed { get; set; }

        public SolneTor.ProcessingStateType ProcessingState { get; set; }

        public bool IsDownloading { get; set; }

        public bool IsProcessing { get; set; }

        public BelsaTra.Utils.ActivityStateType ActivityState { get; set; }

        public void RemoveProcessingStateChangeListener(System.Windows.Controls.UserControl arg1)
        {
        }

        public void RemoveActivityChangeListener(System.Windows.Controls.UserControl arg1)
        {
        }

        public void AddProcessingStateChangeListener(System.Windows.Controls.UserControl arg1)
        {
        }
        public void AddActivityChangeListener(System.Windows.Controls.UserControl arg1)
        {
        }

        public string ProcessingStatus { get; set; }
    }


    public partial class ActionMessenger
    {
        public object GetKeyToSendActionStatus()
        {
            return default;
        }

        public void SendActionStatus(object actionKeyAccess, string arg2)
        {
        }
    }

    public partial class AlternativeQualityFormats
    {
        public int Count { get; set; }
    }

    public partial class ComparableSizeInfo
    {
    }

    public partial class ConfigInfo
    {

        public bool DebugHotKeysEnabled { get; set; }
        public bool ShowItemsInTableView { get; set; }
    }

    public partial class EditableItem : InplaceEditManager.CapturedInplaceEditableItem
    {

        public bool EnableNotifications { get; set; }

        public string TrackNumber { get; set; }

        public string Album { get; set; }


        public Capture.Item Item { get; set; }
    }

    public partial class ItemData4PPQ
    {

        public void modifyTagsWhileInPPQ(SolneTor.TagsInformation tags)
        {
        }
        public Capture.SearchData searchData { get; set; }
    }

    public partial class PluginName
    {
    }

    public partial class QueueItems
    {
        public int Count { get; set; }
    }

    public partial class RecordingSpeedsInfo
    {
        public int Count { get; set; }
    }

    public partial class SiteName
    {
    }

    public partial class TabNormalRecording
    {
        public object listCapturedItems { get; set; }
    }

    public partial class TagsInfo
    {

        public object Duration { get; set; }

        public string PictureFilePath { get; set; }

        public int TrackNumber { get; set; }

        public string Album { get; set; }

        public string Title { get; set; }
        public string Artist { get; set; }
    }

    public partial class VideoRecordingFeedbackInfo
    {

        public int VideoBuffer_IssueCount { get; set; }

        public double CurrentCapturedVideoFrameRate { get; set; }

        public double OverallCapturedVideoFrameRate { get; set; }

        public int Encoder_CurrentDroppedAndInsertedVideoFrameRate { get; set; }

        public int Encoder_OverallDroppedAndInsertedVideoFrameSec { get; set; }

        public void UpdateState()
        {
        }

        public int VideoBuffer_FreeBuffersPercent { get; set; }
        public int VideoBuffer_DroppedVideoDurationSec { get; set; }
    }

    public partial class ViewModelInfo
    {
        public Capture.CaptureVideoSwitchOption CaptureVideoSwitchOption { get; set; }
    }


    public static partial class ObjectExtensions
    {
        public static bool IsDownloadingQueueEmpty(this object source)
        {
            return default;
        }

        public static void RemoveFromQueue(this object source, Capture.QueueDownloadItem arg1)
        {
        }
    }

    public partial class QueuedItemsInfo
    {
    }

    public partial class SearchData
    {
        public object clipUID { get; set; }
    }

    public partial class SectionInfo
    {
        public Capture.Id Id { get; set; }
    }


    public partial class CaptureVideoSwitchOption
    {
        public void ApplySavedRecordingSettings()
        {
        }
    }

    public partial class Item
    {
        public bool IsEditItemMode { get; set; }
    }





    public static partial class ImageExtensions
    {
        public static void EnableAutorecordingState(this System.Windows.Controls.Image source, bool arg1)
        {
        }
    }



    public partial class ShowDialog
    {
    }








}
