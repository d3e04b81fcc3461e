/*
 * Hosts the single-file editor, a user control with Tags, Audio, Video and Subtitles tabs that
 * edits one media item at a time. On construction it copies the visible items of the global
 * display list into a private playlist, rebuilding each MediaTrack, and picks the current display
 * item. Each change of the ItemDisplayData dependency property then works out duplicate versions,
 * chooses a tab and loads the item into every sub-editor. Changing tabs, stepping to the previous
 * or next item, and exiting all run the SwitchFrom_* checks, which offer to save, discard or stay
 * when edits are pending. In multi-version mode the Tags tab edits a
 * MultiMediaTrackItemDisplayData that wraps every file of the current MediaTrack, and
 * RefreshSFEMessage broadcasts either rebuild the view from global data or add a new duplicate
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using ActivityFlow;
using ActivityFlow.Models;
using TormeraComponents;
using TormeraComponents.FileEditor;
using TormeraComponents.FileEditor.Audio;
using TormeraComponents.FileEditor.Video;
using TormeraComponents.TaskDialogs;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TaskDialogCommonButtons = TaskDialogInterop.TaskDialogCommonButtons;
using TaskDialogResult = TaskDialogInterop.TaskDialogResult;
using TaskDialogSimpleResult = TaskDialogInterop.TaskDialogSimpleResult;
using TormeraComponents.Utils;
using TormeraCapture.Shared;
using SolneTor;
using CytaRo.AudioCutter;
using CytaRo.VideoEditor;
using GalaSoft.MvvmLight.Messaging;
using GlobalPlayer;
using ManagedConfig;
using ManagedInterfaces.EditableItems;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.Utils;
using static TormeraComponents.ItemDisplayAndPlayerBusinessLogic;
using FileBase = MediaManager.Model.FileBase;
using Logger = BelsaTra.Utils.Logger;
using LogHelper = TormeraComponents.Utils.LogHelper;

namespace CytaRo.MediaManager
{
    public partial class SingleFileView : UserControl
    {
        /// <summary>
        /// Private playlist over a ListBox that is never shown, built from cloned visible items.
        /// Prev/next navigation and the MediaTrack lookup in AssignDuplicateInfo use it instead of
        /// the global list.
        /// </summary>
        private CustomPlaylistForListBox tempPlayList;
        /// <summary>
        /// Item count taken when the private playlist is built. It is the upper bound for enabling
        /// Next, and adding files to a track later does not change it.
        /// </summary>
        private int tempPlaylistSize;

        /// <summary>
        /// Stays true until the first non-null ItemDisplayData arrives, so the last-used tab is
        /// restored from config only once per instance.
        /// </summary>
        private bool isJustOpened = true;

        private SubtitlesEditorVm subtitlesVm;

        /// <summary>
        /// Last item assigned from outside rather than the internal multi-version wrapper.
        /// Prev/next navigation starts from it because the wrapper is not an entry of the private
        /// playlist.
        /// </summary>
        private MoItemDisplayData originalItemDisplayDataFromPlaylist;

        /// <summary>
        /// One-shot flag set just before assigning a MultiMediaTrackItemDisplayData.
        /// OnItemDisplayDataChanged reads it and clears it, so the wrapper does not replace
        /// originalItemDisplayDataFromPlaylist.
        /// </summary>
        private bool isInternalItemDisplayData;
        /// <summary>
        /// Hash of the MediaTrack last handled by AssignDuplicateInfo, or 0 for none. Multi-version
        /// mode is recomputed only when this hash changes.
        /// </summary>
        private int previousMediaTrackHash = 0;

        public PropertiesEditorVm TagsVm { get; } = new PropertiesEditorVm();


        /// <summary>
        /// The order matters. The private playlist must exist before
        /// InitializeFromGlobalItemDisplayData assigns ItemDisplayData, because the change handler
        /// reads it to set the navigation buttons and to find the MediaTrack.
        /// </summary>
        public SingleFileView()
        {
            InitializeComponent();
            
            // The exit button awaits CanExit, so pending edits in every tab are offered for saving
            // before the view closes.
            windowButtons.CanExit = CanExit;
            tagsUserControl.DataContext = TagsVm;
            // the audio tab's cutter reads its model when it loads, as in the audio cutter window
            audioCutterUserControl.DataModel = new TormeraComponents.AudioCutter.AudioCutterDataModel();
            subtitlesVm = subtitlesUserControl.Vm;

            InitializeFromGlobalItemDisplayData();

            // Broadcasts may arrive on any thread; UpdateDuplicates moves the work to the UI
            // dispatcher.
            Messenger.Default.Register<RefreshSFEMessage>(this, (m) => { UpdateDuplicates(m); });

            // Both corner players can send the view back to whatever the global current display
            // item is.
            subtitlesUserControl.cornerPlayer.OnResetDisplayItemToPlayingItem += onResetDisplayItemToPlayingItem;
            tagsUserControl.cornerPlayer.OnResetDisplayItemToPlayingItem += onResetDisplayItemToPlayingItem;
        }


        /// <summary>
        /// Keeps only items whose display item is a PlayableItem visible in the GUI; a null display
        /// item counts as hidden. Each item passes through Clone, is wrapped in a detached ListBox
        /// and registered as a playlist. For example, five global items with two hidden give
        /// tempPlaylistSize 3. The method ends by resetting ItemDisplayData from the global current
        /// display item.
        /// </summary>
        private void InitializeFromGlobalItemDisplayData()
        {
            IEnumerable<IItemDisplayDataProvider> originalPlaylist = DisplayItem_DataModel.CurrentDisplayList.getItems().OfType<IItemDisplayDataProvider>();

            List<IItemDisplayDataProvider> items = originalPlaylist.Where(i => ((PlayableItem)i.getDisplayItem())?.IsVisibleInGUI ?? false)
                                                                   .Select(Clone).ToList();

            ListBox lb = new ListBox { ItemsSource = items, Name = "SingleFileViewTemp" };
            tempPlayList = new CustomPlaylistForListBox(lb);
            tempPlaylistSize = items.Count;
            CommonPlayListImpl.SetPlayList(lb, tempPlayList);
            
            onResetDisplayItemToPlayingItem();
        }

        /// <summary>
        /// A MoItemDisplayData is used as it is. A WishItem is resolved through its BestLocalTrack
        /// to a view model, and its ItemDisplayData is used only if that view model is a
        /// MediaFileVm. Anything else gives null, which disables navigation in the change handler.
        /// WPF skips the change callback when the same instance is assigned again.
        /// </summary>
        private void onResetDisplayItemToPlayingItem()
        {
            ItemDisplayData = DisplayItem_DataModel.CurrentDisplayItem switch
                              {
                                  MoItemDisplayData existing   => existing as MoItemDisplayData,
                                  WishItem                wish => (MoManager.Instance.DataProvider.GetVm(wish.BestLocalTrack) as MediaFileVm)?.ItemDisplayData,
                                  _                            => null
                              };
        }

        /// <summary>
        /// Example with tempPlaylistSize 3: index 0 enables only Next, index 1 enables both, and
        /// index 2 enables only Prev. An index below 0, as for an item missing from the private
        /// list, disables both.
        /// </summary>
        private void updatePrevNextButtonsState()
        {
            if (ItemDisplayData == null)
            {
                nextBtn.IsEnabled = false;
                prevBtn.IsEnabled = false;
                return;
            }

            int index = tempPlayList.getIndexOfDisplayItem(ItemDisplayData);
            nextBtn.IsEnabled = 0 <= index && index < tempPlaylistSize - 1;
            prevBtn.IsEnabled = index > 0;
        }

        /// <summary>
        /// Only a MediaTrack with at least one file is rebuilt from its files. Every other
        /// provider, including an empty MediaTrack, is shared with the global list unchanged.
        /// </summary>
        private static IItemDisplayDataProvider Clone(IItemDisplayDataProvider provider)
        {
            // we make sure that we reconstruct MediaTrack, such that there will be no interference between SFE and SingleList when editing the same item
            if (provider is MediaTrack { AllFiles: var files } track && files.Any())
            {
                return new MediaTrack(track.AllFiles);
            }

            return provider;
        }


        /// <summary>
        /// Null when the control is not hosted inside a MainWnd window.
        /// </summary>
        public MainWnd MainWnd => Window.GetWindow(this) as MainWnd;


        public MoItemDisplayData ItemDisplayData
        {
            get => (MoItemDisplayData)GetValue(ItemDisplayDataProperty);
            set => SetValue(ItemDisplayDataProperty, value);
        }

        /// <summary>
        /// The callback runs only when the stored reference actually changes, and it may run again
        /// from inside itself when handling code assigns a new item.
        /// </summary>
        public static readonly DependencyProperty ItemDisplayDataProperty =
            DependencyProperty.Register("ItemDisplayData", typeof(MoItemDisplayData), typeof(SingleFileView),
                new PropertyMetadata(null, (d, e) => (d as SingleFileView).OnItemDisplayDataChanged()));

        /// <summary>
        /// async void, so callers do not wait for it. Everything after the first await reads
        /// ItemDisplayData when each line runs, so a newer assignment made in the meantime is the
        /// one loaded into the later editors. The navigation buttons are updated before the null
        /// check so that a null item still disables them.
        /// </summary>
        private async void OnItemDisplayDataChanged()
        {
            updatePrevNextButtonsState();

            if (ItemDisplayData == null)
            {
                LogHelper.Error("SingleFileView::OnItemDisplayDataChanged()::ItemDisplayData was NULL");
                return;
            }

            // Assignments from outside become the anchor for prev/next; the multi-version wrapper
            // sets the flag and does not.
            if (!isInternalItemDisplayData)
            {
                originalItemDisplayDataFromPlaylist = ItemDisplayData;
            }
            isInternalItemDisplayData = false;

            // This can set MediaTrack and MediaFileVm, switch multi-version mode and, through
            // OnIsMultipleVersionsEditModeChanged, assign ItemDisplayData again, which re-enters
            // this handler.
            AssignDuplicateInfo();

            if (isJustOpened)
            {
                isJustOpened = false;
                // Setting CurrentTab runs OnCurrentTabChanged, which writes the tab back to config
                // and records the activity.
                CurrentTab = GetLastTabFromRegistry();
            }
            
            // For example, a video file opened while the Audio tab is current falls back to Tags.
            if (IsCurrentTabIncompatibleWithMediaFile)
            {
                CurrentTab = TabTypes.Tags;
            }
            
            // The flag is cleared again in UserControl_Unloaded.
            if (GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem == ItemDisplayData)
            {
                //To avoid playing next track after stop
                GlobalPlayerControlsDataModel.Instance.StopAfterCurrentTrack = true;
            }

            // Apply includes a forced switch to Tags tab after we already initialized the others,
            // meaning we can't rely on CurrentTab == TabTypes.Tags

            await Task.Delay(50);
            // The Task.Delay(50) above gives the UI a chance to render before the editors start
            // loading the item.
            TagsVm.Initialize(ItemDisplayData);
            tagsUserControl.ItemDisplayData = ItemDisplayData;

            // prevent stutter when loading in editors
            audioCutterUserControl.ItemDisplayData = ItemDisplayData;
            // Awaited so that the unsaved-changes lookup below runs only after the video editor
            // holds this item.
            await videoEditorUserControl.SetItemDisplayData(ItemDisplayData);


            // load unsaved changes
            if (MediaFileVm != null)
            {
                // Background jobs keep unapplied video editor state per file entity. A null result
                // means nothing is stored, and the freshly loaded editor state is kept.
                VideoEditorData data = MoManager.Instance.BackgroundJobs.GetVideoEditorData(MediaFileVm.Entity);
                if (data != null)
                {
                    videoEditorUserControl.Vm.LoadFromExisting(data);
                }
            }

            // subtitles
            await subtitlesUserControl.SetItemDisplayData(ItemDisplayData);
        }

        /// <summary>
        /// Only Audio on a video file and Video on an audio file count; for example, the Subtitles
        /// tab on an audio file is not flagged here.
        /// </summary>
        private bool IsCurrentTabIncompatibleWithMediaFile =>
            ItemDisplayData != null &&
            ((ItemDisplayData.IsVideo && CurrentTab == TabTypes.Audio) ||
             (!ItemDisplayData.IsVideo && CurrentTab == TabTypes.Video));


        /// <summary>
        /// The track from the private playlist that contains the current item, the multi-version
        /// wrapper's track, or null. AssignDuplicateInfo sets it.
        /// </summary>
        public MediaTrack MediaTrack
        {
            get => (MediaTrack)GetValue(MediaTrackProperty);
            set => SetValue(MediaTrackProperty, value);
        }

        public static readonly DependencyProperty MediaTrackProperty =
            DependencyProperty.Register("MediaTrack", typeof(MediaTrack), typeof(SingleFileView));

        /// <summary>
        /// The first MediaFileVm among the item's files, or null in multi-version mode. It is
        /// compared by path when a duplicate is picked, and it keys the lookup of unsaved video
        /// editor data.
        /// </summary>
        public MediaFileVm MediaFileVm
        {
            get => (MediaFileVm)GetValue(MediaFileVmProperty);
            set => SetValue(MediaFileVmProperty, value);
        }

        public static readonly DependencyProperty MediaFileVmProperty =
            DependencyProperty.Register("MediaFileVm", typeof(MediaFileVm), typeof(SingleFileView));

        public bool IsMultipleVersionsEditMode
        {
            get => (bool)GetValue(IsMultipleVersionsEditModeProperty);
            set => SetValue(IsMultipleVersionsEditModeProperty, value);
        }

        /// <summary>
        /// Defaults to true. The callback runs only when the value actually flips, so
        /// AssignDuplicateInfo also calls the handler directly when the track changes.
        /// </summary>
        public static readonly DependencyProperty IsMultipleVersionsEditModeProperty =
            DependencyProperty.Register("IsMultipleVersionsEditMode", typeof(bool), typeof(SingleFileView),
                new PropertyMetadata(true, (d, e) => (d as SingleFileView).OnIsMultipleVersionsEditModeChanged()));

        /// <summary>
        /// Only the Tags tab needs the wrapper. When the mode is on, the flag keeps the wrapper
        /// from becoming the navigation anchor. When it is off, the track's own single-file data is
        /// shown again, and nothing happens if there is no track.
        /// </summary>
        private void OnIsMultipleVersionsEditModeChanged()
        {
            if (CurrentTab != TabTypes.Tags)
            {
                // We don't need any changes, only in TabTypes.Tags we need MultiMediaTrackItemDisplayData
                // this also fixes bad edge-case behavior when toggling between tabs
                return;
            }

            if (IsMultipleVersionsEditMode)
            {
                isInternalItemDisplayData = true;
                ItemDisplayData = new MultiMediaTrackItemDisplayData(MediaTrack);
            }
            else
            {
                if (MediaTrack != null)
                {
                    ItemDisplayData = MediaTrack.ItemDisplayData as MoItemDisplayData;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. With GetItemDisplayDataFromGlobal set, the message's file becomes
        /// the global display item and the private playlist is rebuilt with fresh clones. Otherwise
        /// the message's file is offered to the current track as a possible duplicate.
        /// </summary>
        private void UpdateDuplicates(RefreshSFEMessage m)
        {
            BelsaTra.Utils.UIDispatcher.BeginInvokeIfNecessary(() =>
            {
                if (m.GetItemDisplayDataFromGlobal)
                {
                    DisplayItem_DataModel.setDisplayItemNEW(((FileVm)m.MediaFile)?.ItemDisplayData);
                    InitializeFromGlobalItemDisplayData();
                }
                else
                {
                    AssignDuplicateInfo(m.MediaFile);
                }
            });
        }

        /// <summary>
        /// Works out the MediaTrack and MediaFileVm for the current item and optionally adds a file
        /// as another version of it. A file is ignored when its artist or title differs from the
        /// current item's, or when a file with the same path is already in the track. These checks
        /// run only when a track is known. numberOfDuplicates is read before any file is added,
        /// with 1 when unknown.
        /// </summary>
        private void AssignDuplicateInfo(MediaFileVm mediaFileToAddIfNecessary = null)
        {
            if (ItemDisplayData == null)
            {
                return;
            }
            if (mediaFileToAddIfNecessary != null && MediaTrack != null && (ItemDisplayData.Artist != mediaFileToAddIfNecessary.ItemDisplayData.Artist || ItemDisplayData.Title != mediaFileToAddIfNecessary.ItemDisplayData.Title))
            {
                return;
            }
            if (mediaFileToAddIfNecessary != null && MediaTrack != null && MediaTrack.AllFiles.Any((MediaFileVm mf) => mf.Entity.Path == mediaFileToAddIfNecessary?.Entity.Path))
            {
                return;
            }
            int numberOfDuplicates = MediaTrack?.DuplicatesInfo?.DuplicatesCount ?? 1;
            // In multi-version mode, the file goes straight into the wrapper's track, and there is
            // no single MediaFileVm.
            if (ItemDisplayData is MultiMediaTrackItemDisplayData mmTrackIDD)
            {
                if (mediaFileToAddIfNecessary != null)
                {
                    mmTrackIDD.MediaTrack.AddFiles(new List<MediaFileVm>(1) { mediaFileToAddIfNecessary });
                }
                MediaTrack = mmTrackIDD.MediaTrack;
                MediaFileVm = null;
            }
            else
            {
                // Matches by reference equality on ItemDisplayData against the files of each
                // cloned track in the private playlist.
                MediaTrack currentTrack =
                    tempPlayList.getItems().OfType<MediaTrack>()
                                .FirstOrDefault(mt => mt.AllFiles.Any(m => m.ItemDisplayData == ItemDisplayData));
                if (mediaFileToAddIfNecessary != null)
                {
                    currentTrack?.AddFiles(new List<MediaFileVm>(1) { mediaFileToAddIfNecessary });
                }
                if (currentTrack != null)
                {
                    MediaTrack = currentTrack;
                }
                else
                {
                    MediaTrack = null;
                }
                // The hash identifies the track: 0 for none, and a new value when the item now
                // belongs to a different track.
                int mediaTrackHash = MediaTrack?.GetHashCode() ?? 0;
                if (previousMediaTrackHash != mediaTrackHash)
                {
                    // A null count gives a null comparison, which is false. So mode turns on only
                    // for a known total above 1, for example 2 files.
                    IsMultipleVersionsEditMode = MediaTrack?.DuplicatesInfo?.FileCount?.TotalCount > 1;
                    previousMediaTrackHash = mediaTrackHash;
                    // Called directly because assigning an unchanged value does not raise the
                    // callback, yet a new track still needs its wrapper built.
                    OnIsMultipleVersionsEditModeChanged();
                }
                MediaFileVm = ItemDisplayData.Files.OfType<MediaFileVm>().FirstOrDefault();
            }
            // When a track is known, other views follow the track's data rather than the single
            // file.
            ItemDisplayAndPlayerBusinessLogic.setCurrentDisplayItem(null, MediaTrack?.ItemDisplayData ?? ItemDisplayData);
            // Example: a track read as 1 duplicate that now reports 2 after the new file was added
            // turns multi-version mode on.
            if (numberOfDuplicates == 1 &&
                MediaTrack?.DuplicatesInfo?.DuplicatesCount > numberOfDuplicates)
            {
                IsMultipleVersionsEditMode = true;
            }
        }

        /// <summary>
        /// Reacts only to a single newly added MediaFileVm that is also the list's SelectedItem.
        /// Picking the version already shown does nothing. If the current tab refuses to be left
        /// and there was a previous selection, that selection is restored. Otherwise playback
        /// stops, the chosen version is made visible in the duplicates info and becomes
        /// ItemDisplayData.
        /// </summary>
        private async void Duplicate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = sender as ListBox;
            if (listBox != null && e.AddedItems.Count == 1 && e.AddedItems[0] is MediaFileVm mediaFileVm &&
                listBox.SelectedItem.Equals(mediaFileVm))
            {
                if (Equals(mediaFileVm.Entity.Path, MediaFileVm?.Entity.Path))
                {
                    // we are already selecting the same version as the current version in the MultiMediaItemDisplayData... 
                    return;
                }
                if (!(await CanSwitchFromCurrentTab()) && e.RemovedItems.Count > 0)
                {
                    listBox.SelectedItem = e.RemovedItems[0];
                    return;
                }
                PlayerControlCommands.Stop();
                MediaTrack?.DuplicatesInfo?.MakeVisible(mediaFileVm);
                ItemDisplayData = mediaFileVm.ItemDisplayData;
            }
        }

        private void SwitchEditAllVersions_CheckedUnchecked(object sender, RoutedEventArgs e)
        {
            // if the user toggles the multi-version edit control manually, we only update the state.
            // this will, by itself, cause a change in the data source, as data is bound
            if (sender is CheckBox cb &&
                IsMultipleVersionsEditMode != cb.IsChecked)
            {
                // An indeterminate check box state is treated as off.
                IsMultipleVersionsEditMode = cb.IsChecked ?? false;
            }
        }


        /// <summary>
        /// Default is never kept: OnCurrentTabChanged replaces it with Tags, which runs the
        /// callback again from inside itself.
        /// </summary>
        public TabTypes CurrentTab
        {
            get => (TabTypes)GetValue(CurrentTabProperty);
            set => SetValue(CurrentTabProperty, value);
        }

        public static readonly DependencyProperty CurrentTabProperty =
            DependencyProperty.Register("CurrentTab", typeof(TabTypes), typeof(SingleFileView),
                new PropertyMetadata(TabTypes.Default,
                    (d, e) => (d as SingleFileView).OnCurrentTabChanged(e)));

        /// <summary>
        /// VideoIMatch and AudioIMatch have no branch in this class, so they take the default
        /// paths: Tags is stored in config, the activity is logged as invalid, and leaving them is
        /// always allowed.
        /// </summary>
        public enum TabTypes
        {
            Default,
            Tags,
            Audio,
            Video,
            Subtitles,
            VideoIMatch,
            AudioIMatch
        }

        /// <summary>
        /// Stores the tab per media kind, records an Open activity and a usage event, then prepares
        /// the tab. Tags gets the multi-version wrapper when the mode is on and the track has
        /// files. Every other tab works on the track's single-file data. Video and Subtitles start
        /// their editor's LoadAsync without awaiting it, and Audio only logs that its editor
        /// opened.
        /// </summary>
        private void OnCurrentTabChanged(DependencyPropertyChangedEventArgs e)
        {
            if (CurrentTab == TabTypes.Default)
            {
                CurrentTab = TabTypes.Tags;
            }

            SetLastTabToRegistry();
            AddToActivityFlow();
            
            UserDataEvents.SFE_TabChanged(CurrentTab.ToString(), ItemDisplayData?.FileExtension);
            
            if (CurrentTab == TabTypes.Tags)
            {
                // load subviews for multi version
                if (IsMultipleVersionsEditMode && MediaTrack != null &&
                    ItemDisplayData is not MultiMediaTrackItemDisplayData && 
                    MediaTrack.AllFiles.Any())
                {
                    isInternalItemDisplayData = true;
                    ItemDisplayData = new MultiMediaTrackItemDisplayData(MediaTrack);
                }
            }
            else
            {
                // load subviews for video/audio if there are any relevant duplicates file
                if (IsMultipleVersionsEditMode && MediaTrack != null && MediaTrack.AllFiles.Any())
                {
                    ItemDisplayData = MediaTrack.ItemDisplayData as MoItemDisplayData;
                }

                // open tabs video and audio in edit mode
                if (CurrentTab == TabTypes.Video)
                {
                    UserDataEvents.SFE_EditorOpened(CurrentTab.ToString(), ItemDisplayData?.FileExtension);
                
                    ((FileEditorBusinessLogic)videoEditorUserControl.BusinessLogic).LoadAsync();
                }
                else if (CurrentTab == TabTypes.Audio)
                {
                    UserDataEvents.SFE_EditorOpened(CurrentTab.ToString(), ItemDisplayData?.FileExtension);
                }
                else if (CurrentTab == TabTypes.Subtitles)
                {
                    UserDataEvents.SFE_EditorOpened(CurrentTab.ToString(), ItemDisplayData?.FileExtension);
                    
                    ((FileEditorBusinessLogic)subtitlesUserControl.BusinessLogic).LoadAsync();
                }
            }
        }

        /// <summary>
        /// Config keeps separate last tabs for video and audio files. Video restores Video or
        /// Subtitles and otherwise Tags, and audio restores Audio and otherwise Tags. This needs
        /// ItemDisplayData to be set.
        /// </summary>
        private TabTypes GetLastTabFromRegistry()
        {
            if (ItemDisplayData.IsVideo)
            {
                switch (SingleFileEditorConfig.Instance.LastVideoFileTab)
                {
                    case SingleFileEditorConfig.SFETabTypes.Video:
                        return TabTypes.Video;
                    case SingleFileEditorConfig.SFETabTypes.Subtitles:
                        return TabTypes.Subtitles;
                    default:
                        return TabTypes.Tags;
                }
            }
            else
            {
                switch (SingleFileEditorConfig.Instance.LastAudioFileTab)
                {
                    case SingleFileEditorConfig.SFETabTypes.Audio:
                        return TabTypes.Audio;
                    default:
                        return TabTypes.Tags;
                }
            }
        }

        /// <summary>
        /// Example: choosing Subtitles on a video stores Subtitles in LastVideoFileTab. On an audio
        /// file, any tab except Audio stores Tags, so LastAudioFileTab only ever holds Audio or
        /// Tags.
        /// </summary>
        private void SetLastTabToRegistry()
        {
            if (ItemDisplayData.IsVideo)
            {
                switch (CurrentTab)
                {
                    case TabTypes.Video:
                        SingleFileEditorConfig.Instance.LastVideoFileTab = SingleFileEditorConfig.SFETabTypes.Video;
                        break;
                    case TabTypes.Subtitles:
                        SingleFileEditorConfig.Instance.LastVideoFileTab = SingleFileEditorConfig.SFETabTypes.Subtitles;
                        break;
                    default:
                        SingleFileEditorConfig.Instance.LastVideoFileTab = SingleFileEditorConfig.SFETabTypes.Tags;
                        break;
                }
            }
            else
            {
                switch (CurrentTab)
                {
                    case TabTypes.Audio:
                        SingleFileEditorConfig.Instance.LastAudioFileTab = SingleFileEditorConfig.SFETabTypes.Audio;
                        break;
                    default:
                        SingleFileEditorConfig.Instance.LastAudioFileTab = SingleFileEditorConfig.SFETabTypes.Tags;
                        break;
                }
            }
        }

        /// <summary>
        /// Records an Open activity whose region depends on whether the item is video and whose
        /// subregion is the tab name. Unknown tabs are logged and the activity is still sent
        /// without a subregion. The send is not awaited.
        /// </summary>
        private void AddToActivityFlow()
        {
            if (ItemDisplayData == null)
            {
                return;
            }
            ActivityModel activityModel = new ActivityModel
                                          {
                                              ActionType = ActivityFlow.Constants.ActionTypes.Open,
                                              Region = ItemDisplayData.IsVideo
                                                           ? ActivityFlow.Constants.Regions.SingleFileEditorVideo
                                                           : ActivityFlow.Constants.Regions.SingleFileEditorAudio
                                          };
            switch (CurrentTab)
            {
                case TabTypes.Tags:
                    activityModel.Subregion = "Tags";
                    break;
                case TabTypes.Audio:
                    activityModel.Subregion = "Audio";
                    break;
                case TabTypes.Video:
                    activityModel.Subregion = "Video";
                    break;
                case TabTypes.Subtitles:
                    activityModel.Subregion = "Subtitles";
                    break;
                default:
                    Logger.Instance()
                          .WriteLog(BelsaTra.Utils.LogLevels.API,
                              "CurrentTab not valid in SFE when trying to save user activity");
                    break;
            }
            ActivityFlowHelpers.AddActivityFlowItemAsync(activityModel);
        }

        /// <summary>
        /// Stops playback in all three editors and clears StopAfterCurrentTrack so the global
        /// player may continue after the current track. The last shown item becomes the global
        /// display item again, and the tags video window is unlinked from this view's player
        /// controls.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            videoEditorUserControl.MediaPlayer.Stop();
            audioCutterUserControl.BusinessLogic.DisposePlayer();
            subtitlesUserControl.BusinessLogic.Stop();
            GlobalPlayerControlsDataModel.Instance.StopAfterCurrentTrack = false;
            
            if (ItemDisplayData != null)
            {
                ItemDisplayAndPlayerBusinessLogic.setCurrentDisplayItem(null, ItemDisplayData);
            }

            tagsUserControl.VideoWindow.LinkedSFEPlayerControls = null;
        }

        /// <summary>
        /// Exit goes through the CanExit hook set in the constructor, so pending edits are checked
        /// first.
        /// </summary>
        private async void back_Click(object sender, RoutedEventArgs e)
        {
            await windowButtons.Exit();
        }

        private async void prevBtn_Click(object sender, RoutedEventArgs e)
        {
            // Tags is checked only when it is the visible tab. The video and audio checks are
            // passed true as their first argument, which is isExitingTormera, so they run
            // whatever tab is current and use the OK/Cancel "losing changes" prompt. Subtitles are
            // always checked.
            if (SwitchFrom_TagsTab(skipIfTabIsNotVisible: true) &&
                await SwitchFrom_VideoTab(true) &&
                await SwitchFrom_AudioTab(true) &&
                SwitchFrom_SubtitlesTab())
            {
                // always show next/prev of playing item or ItemDisplayData, never the item in this list!
                ItemDisplayData = tempPlayList.selectNextOrPrevItem(false,
                    GetParentItemDisplayData(), false, false) as MoItemDisplayData;
                // The checks above run left to right and stop at the first refusal. A result that
                // is not a MoItemDisplayData becomes null, which disables both buttons.
                AddToActivityFlow();
                updatePrevNextButtonsState();
            }
        }

        /// <summary>
        /// Same sequence as prevBtn_Click, moving forward through the private playlist.
        /// </summary>
        private async void nextBtn_Click(object sender, RoutedEventArgs e)
        {
            if (SwitchFrom_TagsTab(skipIfTabIsNotVisible: true) &&
                await SwitchFrom_VideoTab(true) &&
                await SwitchFrom_AudioTab(true) &&
                SwitchFrom_SubtitlesTab())
            {
                // always show next/prev of playing item or ItemDisplayData, never the item in this list!
                ItemDisplayData = tempPlayList.selectNextOrPrevItem(true,
                    GetParentItemDisplayData(), false, false) as MoItemDisplayData;
                AddToActivityFlow();
                updatePrevNextButtonsState();
            }
        }

        /// <summary>
        /// Prefers the item last assigned from outside over the multi-version wrapper, which has no
        /// position in the private playlist.
        /// </summary>
        private PlayableItem GetParentItemDisplayData()
        {
            return (PlayableItem)originalItemDisplayDataFromPlaylist ?? ItemDisplayData;
        }

        /// <summary>
        /// Checks Tags, Video, Audio and Subtitles in that order and stops at the first refusal.
        /// closeTormera is passed on as isExitingTormera, so exiting the application offers only
        /// discard or stay for the audio and video editors. With no item, exiting is always
        /// allowed.
        /// </summary>
        private async Task<bool> CanExit(bool closeTormera)
        {
            if (ItemDisplayData != null)
            {
                if (!SwitchFrom_TagsTab())
                {
                    return false;
                }

                if (!await SwitchFrom_VideoTab(closeTormera))
                {
                    return false;
                }

                if (!await SwitchFrom_AudioTab(closeTormera))
                {
                    return false;
                }

                if (!SwitchFrom_SubtitlesTab())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each tab button's Tag holds its TabTypes value. Refreshing the binding target afterwards
        /// puts the toggle's checked state back in line with CurrentTab, for example when the
        /// switch was refused or the active tab was clicked again.
        /// </summary>
        private async void SwitchTabs_Click(object sender, RoutedEventArgs e)
        {
            if (ItemDisplayData == null)
            {
                // nothing to edit
                return;
            }
            ToggleButton tb = sender as ToggleButton;
            if (tb.Tag is TabTypes newType && CurrentTab != newType)
            {
                if (await CanSwitchFromCurrentTab())
                {
                    CurrentTab = newType;
                }
            }

            tb.GetBindingExpression(ToggleButton.IsCheckedProperty)?.UpdateTarget();
        }

        /// <summary>
        /// Passes false for isExitingTormera, so the audio and video editors offer Yes/No/Cancel.
        /// Default and the IMatch tabs can always be left.
        /// </summary>
        private async Task<bool> CanSwitchFromCurrentTab()
        {
            switch (CurrentTab)
            {
                case TabTypes.Tags:
                    return SwitchFrom_TagsTab();
                case TabTypes.Audio:
                    return await SwitchFrom_AudioTab(false);
                case TabTypes.Video:
                    return await SwitchFrom_VideoTab(false);
                case TabTypes.Subtitles:
                    return SwitchFrom_SubtitlesTab();
            }
            return true;
        }

        /// <summary>
        /// Prompts only when the editable data is modified, the change is not solely the subtitles,
        /// and the static MoItemDisplayData.IsInEditMode is off. Example: if Subtitles is the
        /// single modified property, no prompt appears. Before the prompt it switches to Tags so
        /// the user sees the edits. Yes saves, No discards, Cancel blocks, and any other answer
        /// allows the switch.
        /// </summary>
        private bool SwitchFrom_TagsTab(bool skipIfTabIsNotVisible = false)
        {
            if (ItemDisplayData == null)
            {
                return true;
            }
            if (skipIfTabIsNotVisible && CurrentTab != TabTypes.Tags)
            {
                return true;
            }
            MoEditableData editableData = ItemDisplayData.EditableData;
            if (editableData == null)
            {
                return true;
            }
            // The count of exactly 1 together with Subtitles.IsModified means the subtitles are
            // the only modified property.
            bool onlySubtitlesAreModified = editableData.Subtitles.IsModified &&
                                            editableData.AllProperties.Count(p => p.IsModified) == 1;
            if (editableData.IsModified && !onlySubtitlesAreModified && !MoItemDisplayData.IsInEditMode)
            {
                if (CurrentTab != TabTypes.Tags)
                {
                    CurrentTab = TabTypes.Tags;
                }
                switch (AskToCloseTagsView().Result)
                {
                    case TaskDialogSimpleResult.Yes:
                        TagsVm.SaveTagsCommand.Execute(null);
                        return true;
                    case TaskDialogSimpleResult.No:
                        editableData.DiscardChanges();
                        return true;
                    case TaskDialogSimpleResult.Cancel:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies only to video items that have applicable edits or an active part-export
        /// interval. A part export shows an OK/Cancel notice; otherwise isExitingTormera chooses
        /// between Yes/No/Cancel and OK/Cancel. Yes returns the result of applying the edits. OK or
        /// No stops and resets the editor. Cancel blocks the switch and skips restoring playback.
        /// The finally block restores the global playback position for video items whenever Cancel
        /// was not chosen.
        /// </summary>
        private async Task<bool> SwitchFrom_VideoTab(bool isExitingTormera, bool skipIfTabIsNotVisible = false)
        {
            if (ItemDisplayData == null)
            {
                return true;
            }
            if (skipIfTabIsNotVisible && CurrentTab != TabTypes.Video)
            {
                return true;
            }
            bool restorePlayback = ItemDisplayData.IsVideo;
            try
            {
                VideoEditorVm vm = videoEditorUserControl.BusinessLogic.Vm;
                if (ItemDisplayData.IsVideo && (vm.CanApply || vm.Timeline.ExportPartInterval != null))
                {
                    if (CurrentTab != TabTypes.Video)
                    {
                        CurrentTab = TabTypes.Video;
                    }
                    switch (vm.Timeline.ExportPartInterval == null
                                ? AskToCloseVideoEditor(isExitingTormera).Result
                                : AskToClosePartExportMode().Result)
                    {
                        case TaskDialogSimpleResult.Yes:
                            return await videoEditorUserControl.OnApply();
                        case TaskDialogSimpleResult.OK:
                        case TaskDialogSimpleResult.No:
                            videoEditorUserControl.BusinessLogic.Stop();
                            videoEditorUserControl.BusinessLogic.ResetGUI();
                            return true;
                        case TaskDialogSimpleResult.Cancel:
                            restorePlayback = false;
                            return false;
                    }
                }
            }
            finally
            {
                if (restorePlayback)
                {
                    audioCutterUserControl.BusinessLogic.RestoreGlobalPlaybackPosition();
                }
            }
            return true;
        }

        /// <summary>
        /// The audio counterpart of SwitchFrom_VideoTab for non-video items with changes or a
        /// part-export interval. Yes saves and always allows the switch. OK, from either OK/Cancel
        /// dialog, leaves part-export mode and then cancels the edits. No only cancels the edits.
        /// Cancel blocks the switch and skips restoring playback.
        /// </summary>
        private async Task<bool> SwitchFrom_AudioTab(bool isExitingTormera, bool skipIfTabIsNotVisible = false)
        {
            if (ItemDisplayData == null)
            {
                return true;
            }
            if (skipIfTabIsNotVisible && CurrentTab != TabTypes.Audio)
            {
                return true;
            }
            bool restorePlayback = !ItemDisplayData.IsVideo;
            try
            {
                AudioCutterVm vm = audioCutterUserControl.Vm;
                if (ItemDisplayData.IsVideo == false && (vm.HasChanges || vm.Timeline.ExportPartInterval != null))
                {
                    if (CurrentTab != TabTypes.Audio)
                    {
                        CurrentTab = TabTypes.Audio;
                    }
                    switch (vm.Timeline.ExportPartInterval == null
                                ? AskToCloseAudioEditor(isExitingTormera).Result
                                : AskToClosePartExportMode().Result)
                    {
                        case TaskDialogSimpleResult.Yes:
                            await audioCutterUserControl.OnSave();
                            return true;
                        case TaskDialogSimpleResult.OK:
                            vm.ExitExportPartMode.Execute(null);
                            audioCutterUserControl.OnCancel();
                            return true;
                        case TaskDialogSimpleResult.No:
                            audioCutterUserControl.OnCancel();
                            return true;
                        case TaskDialogSimpleResult.Cancel:
                            restorePlayback = false;
                            return false;
                    }
                }
            }
            finally
            {
                if (restorePlayback)
                {
                    audioCutterUserControl.BusinessLogic.RestoreGlobalPlaybackPosition();
                }
            }
            return true;
        }

        /// <summary>
        /// Checked whatever tab is current. With applicable subtitle edits, OK cancels syncing and
        /// reads the subtitles again, discarding the edits, and Cancel blocks. Without edits, a
        /// running sync prompts to discard the queue, and only Yes cancels the sync and allows the
        /// switch.
        /// </summary>
        private bool SwitchFrom_SubtitlesTab()
        {
            if (ItemDisplayData == null)
            {
                return true;
            }
            if (subtitlesVm.CanApply)
            {
                if (AskToCloseEditor_LosingChanges().Result == TaskDialogSimpleResult.OK)
                {
                    subtitlesVm.CancelSyncAllSubtitlesCommand.Execute(null);
                    subtitlesVm.ReadSubtitles();
                    return true;
                }
                return false;
            }
            else
            {
                if (subtitlesVm.IsSyncInProgress)
                {
                    bool dialog_Yes = SubtitlesUserControl.AskToDiscardSyncQueue().Result == TaskDialogSimpleResult.Yes;
                    if(dialog_Yes)
                    {
                        subtitlesVm.CancelSyncAllSubtitlesCommand.Execute(null);
                    }
                    return dialog_Yes;
                }

                return true;
            }
        }

        /// <summary>
        /// Warning dialog with Yes/No/Cancel, where Yes means save and leave.
        /// </summary>
        private TaskDialogResult AskToCloseEditor_PromptToSave()
        {
            return TormeraComponents.TaskDialogs.TaskDialog.Show(
                new TaskDialogOptions
                {
                    MainIcon = TaskDialogIcon.Warning,
                    MainInstruction = GUIUtils.GetStringResource("SFE_CloseDialog_confirmation_instruction"),
                    Content = GUIUtils.GetStringResource("SFE_CloseDialog_confirmation_explanation"),
                    CommonButtons = TaskDialogCommonButtons.YesNoCancel
                });
        }

        /// <summary>
        /// Warning dialog with only OK/Cancel, where OK means leave and lose the changes.
        /// </summary>
        private TaskDialogResult AskToCloseEditor_LosingChanges()
        {
            return TormeraComponents.TaskDialogs.TaskDialog.Show(
                new TaskDialogOptions
                {
                    MainIcon = TaskDialogIcon.Warning,
                    MainInstruction = GUIUtils.GetStringResource("SFE_CloseDialog_confirmation_instruction_losingChanges"),
                    Content = GUIUtils.GetStringResource("SFE_CloseDialog_confirmation_explanation_losingChanges"),
                    CommonButtons = TaskDialogCommonButtons.OKCancel
                });
        }

        private TaskDialogResult AskToCloseTagsView()
        {
            return AskToCloseEditor_PromptToSave();
        }
        /// <summary>
        /// When exiting the application, only discard or stay is offered; otherwise save is offered
        /// as well.
        /// </summary>
        private TaskDialogResult AskToCloseAudioEditor(bool isExitingTormera)
        {
            if (!isExitingTormera)
            {
                return AskToCloseEditor_PromptToSave();
            }
            return AskToCloseEditor_LosingChanges();
        }

        private TaskDialogResult AskToCloseVideoEditor(bool isExitingTormera)
        {
            if (!isExitingTormera)
            {
                return AskToCloseEditor_PromptToSave();
            }
            return AskToCloseEditor_LosingChanges();
        }

        /// <summary>
        /// OK/Cancel notice shown by both the video and the audio checks while a part-export
        /// interval is set.
        /// </summary>
        private TaskDialogResult AskToClosePartExportMode()
        {
            return TormeraComponents.TaskDialogs.TaskDialog.Show(
                new TaskDialogOptions
                {
                    MainIcon = TaskDialogIcon.Information,
                    Title = GUIUtils.GetStringResource("SFE_CloseDialog_VideoView_ExportPart_Title"),
                    MainInstruction = GUIUtils.GetStringResource("SFE_CloseDialog_VideoView_ExportPart_Content"),
                    CommonButtons = TaskDialogCommonButtons.OKCancel
                });
        }

        private TaskDialogResult AskToCloseSubtitlesEditor()
        {
            return AskToCloseEditor_PromptToSave();
        }

        /// <summary>
        /// Reuses an editor already in the main window's secondary frame, so in that case the
        /// constructor does not run again and the private playlist is not rebuilt. Otherwise it
        /// creates and shows a new one. The capture communicator is told that the editor view is
        /// shown in both cases.
        /// </summary>
        public static SingleFileView ShowSingleFileEditor()
        {
            SingleFileView sfv = (Application.Current.MainWindow as MainWnd)?.secondaryFrameAndTopBar
                                                                            .Children.OfType<SingleFileView>()
                                                                            .FirstOrDefault();
            if (sfv == null)
            {
                sfv = new SingleFileView();
                (Application.Current.MainWindow as MainWnd)?.ShowSecondaryFrame(sfv);
            }
            TormeraCaptureCommunicator.Instance.SingleFileEditorViewChanged(true);
            return sfv;
        }

        public static void CloseSingleFileEditor()
        {
            (Application.Current.MainWindow as MainWnd)?.CloseSecondaryFrame();
        }

        /// <summary>
        /// Returns true without asking once the user has chosen not to be asked again. Otherwise
        /// the check box state is saved whatever the answer, with null as false. Example: ticking
        /// the box and answering No returns false now, and the next call returns true silently.
        /// </summary>
        public static bool ShowResetAllUnsavedChangesDialog()
        {
            if (SingleFileEditorConfig.Instance.HideResetValuesConfirmationDialog)
            {
                return true;
            }
            else
            {
                TaskDialogResult td = TormeraComponents.TaskDialogs.TaskDialog.Show(new TaskDialogOptions
                {
                    MainIcon = TaskDialogIcon.Information,
                    MainInstruction = GUIUtils.GetStringResource("VideoEditor_CloseVideoEditorWarning"),
                    CommonButtons = TaskDialogCommonButtons.YesNo,
                    VerificationText = GUIUtils.GetStringResource("IDS_DontShowAgain_Text"),
                });
                SingleFileEditorConfig.Instance.HideResetValuesConfirmationDialog = td.VerificationChecked ?? false;
                return td.Result == TaskDialogSimpleResult.Yes;
            }
        }

        /// <summary>
        /// Multi-file display data over a copy of the track's file list taken at construction. It
        /// keeps the track itself so AssignDuplicateInfo can add versions to it and set MediaTrack
        /// from it.
        /// </summary>
        private class MultiMediaTrackItemDisplayData : MultiMediaItemDisplayData
        {
            public MultiMediaTrackItemDisplayData(MediaTrack mediaTrack) : base(mediaTrack.AllFiles.ToList())
            {
                MediaTrack = mediaTrack;
            }
            public MediaTrack MediaTrack { get; }
        }

        /// <summary>
        /// Clicking empty space moves keyboard focus to the root element, away from any child
        /// control that held it.
        /// </summary>
        private void SFE_UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.root.Focus();
        }
    }
}
