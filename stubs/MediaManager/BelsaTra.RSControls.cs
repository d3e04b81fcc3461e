// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    public partial class AbstractDynamicContentControl : System.Windows.Controls.ContentControl
    {

        public static readonly System.Windows.DependencyProperty ConditionProperty = System.Windows.DependencyProperty.Register("Condition", typeof(object), typeof(AbstractDynamicContentControl),
            new System.Windows.PropertyMetadata(null, (d, e) => ((AbstractDynamicContentControl)d).UpdateView()));

        /// <summary>The views made so far, one for each type, shown again when picked again.</summary>
        readonly System.Collections.Generic.Dictionary<System.Type, System.Windows.UIElement> views = new System.Collections.Generic.Dictionary<System.Type, System.Windows.UIElement>();

        public AbstractDynamicContentControl()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        public object Condition
        {
            get { return GetValue(ConditionProperty); }
            set { SetValue(ConditionProperty, value); }
        }

        public System.Windows.UIElement CreateView(System.Type viewType)
        {
            if (!views.TryGetValue(viewType, out var view))
                views[viewType] = view = (System.Windows.UIElement)System.Activator.CreateInstance(viewType);
            return view;
        }

        public void UpdateView()
        {
            UpdateViewImpl();
        }

        protected virtual System.Windows.UIElement SelectView()
        {
            return default;
        }

        /// <summary>Shows the view that SelectView picks.</summary>
        protected virtual void UpdateViewImpl()
        {
            Content = SelectView();
        }

        protected virtual void OnUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }
        protected virtual void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            UpdateView();
        }
    }

    public partial class AudioCutter
    {
    }

    public partial class AudioRecordingBaseOptionManager<T>
    {
        public TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOptionViewer<T> RecordingOptionViewer { get; set; }
    }

    public partial class ChooseAudioSourceViewModel
    {
        public BelsaTra.RSControls.AudioSitesFactory AudioSitesFactory { get; set; } = new BelsaTra.RSControls.AudioSitesFactory();

        public ChooseAudioSourceViewModel(Capture.ICaptureAudioDataModel audioDataModel, ManagedInterfaces.IDomainRecognizer domainRecognizer, System.Enum dIRECT_DOWNLOADING_ONLY)
        {
        }

        public ChooseAudioSourceViewModel()
        {
        }
    }

    public partial class ColorsHost
    {

        public object FavStyle_ListItemBackground { get; set; }

        public object FavStyle_ControlDo { get; set; }

        public object FavStyle_ControlMo { get; set; }

        public object FavStyle_ControlUp { get; set; }
        public System.Windows.Media.Brush FavStyleBrush { get; set; }
    }


    public partial class Compilation
    {
        public int itemID { get; set; }
    }

    public partial class ControlExtensions
    {
        public static readonly System.Windows.DependencyProperty CheckedAccentBrushProperty = System.Windows.DependencyProperty.RegisterAttached("CheckedAccentBrush", typeof(System.Windows.Media.Brush), typeof(ControlExtensions));
    }

    public partial class CreatePlaylistLine
    {
    }

    public partial class DeleteFilesVm
    {

        public void OnOk()
        {
        }

        public void RemoveDeviceFromDeleteList(object tag)
        {
        }
        public void AddDeviceToDeleteList(object tag)
        {
        }

        public DeleteFilesVm(System.Collections.Generic.List<FileVm> deleteList, object toggleListBehaviorMinItemCount)
        {
        }

        public DeleteFilesVm()
        {
        }
    }

    public partial class DetectedEpisodesViewModel
    {

        public void CheckSelected()
        {
        }

        public System.Threading.Tasks.Task AddSelectedToQueue()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void SelectNone()
        {
        }

        public void SelectAll()
        {
        }

        public DetectedEpisodesViewModel(InternalVideoRecordingViewModel internalRecordingViewModel)
        {
        }

        public DetectedEpisodesViewModel()
        {
        }
        public void LoadEpisodesData()
        {
        }
    }

    public partial class DuplicateFilesPathsInfo
    {
        public BelsaTra.RSControls.DuplicateFilesPaths DuplicateFilesPaths { get; set; }
    }

    public partial class EncodingQualitiesManager
    {
        public void SelectEncodingOption(TormeraComponents.EncodingQualityOption option, bool arg2)
        {
        }
    }

    public partial class Genre
    {

        public object coverUrl { get; set; }

        public object genre { get; set; }
        public object genreUID { get; set; }

        public int itemID { get; set; }
    }

    public partial class GenreProposal
    {

        public GenreProposal(string empty, string empty2)
        {
        }

        public GenreProposal()
        {
        }
        public string Name { get; set; }

        public GenreProposal(object genreUID, object genre, object coverUrl)
        {
        }
    }

    public partial interface IMoViewGui
    {

        void scrollToTop();

        void itemsChanged();

        void setFocus();
        void redraw();
    }

    public partial class ListBoxExtension
    {
        public static void SetFirstVisibleIndex(System.Windows.Controls.ListBox arg1, int arg2)
        {
        }
    }

    public partial class ListBoxHelper
    {

        public static bool GetUpdatingSelection(BelsaTra.RSControls.WPFListBox arg1)
        {
            return default;
        }

        // the handlers of each list (its updating-selection state never changes in the stand-in, so none is raised)
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<BelsaTra.RSControls.WPFListBox, System.Collections.Generic.List<System.Windows.RoutedEventHandler>> updatingSelectionHandlers =
            new System.Runtime.CompilerServices.ConditionalWeakTable<BelsaTra.RSControls.WPFListBox, System.Collections.Generic.List<System.Windows.RoutedEventHandler>>();

        public static void RemoveUpdatingSelectionChangedHandler(BelsaTra.RSControls.WPFListBox listBox, System.Windows.RoutedEventHandler handler)
        {
            updatingSelectionHandlers.GetOrCreateValue(listBox).Remove(handler);
        }

        public static void AddUpdatingSelectionChangedHandler(BelsaTra.RSControls.WPFListBox listBox, System.Windows.RoutedEventHandler handler)
        {
            updatingSelectionHandlers.GetOrCreateValue(listBox).Add(handler);
        }

        public static void attachFirstVisibleIndexBehaviour(BelsaTra.RSControls.WPFListBox arg1)
        {
        }
        public static void SetIgnoreMouseWheel(System.Windows.UIElement listbox, bool arg2)
        {
        }

        public static bool GetIgnoreMouseWheel(object userDevicesList)
        {
            return default;
        }
    }

    public partial class MoreButtonHelper
    {

        public static void SetVerticalAlignment(BelsaTra.RSControls.WPFListBox arg1, System.Windows.VerticalAlignment bottom)
        {
        }
        public static void SetPropertiesSelector(BelsaTra.RSControls.WPFListBox arg1, BelsaTra.Utils.RichListMoreButtonPropertiesSelector arg2)
        {
        }
    }

    public partial class ObservableRange
    {
    }

    public partial class OverviewAlbumItem : Music.OverviewItem
    {
    }

    public partial class OverviewPlaylistItem : Music.OverviewItem
    {
    }

    public partial class PPQCountersAndStatus : System.ComponentModel.INotifyPropertyChanged
    {
        public static BelsaTra.RSControls.PPQCountersAndStatus Instance { get; set; } = new BelsaTra.RSControls.PPQCountersAndStatus();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private bool isPPQVisible;
        /// <summary>Whether the queue pane shows (the status grid's toggle binds to it).</summary>
        public bool IsPPQVisible
        {
            get => isPPQVisible;
            set { isPPQVisible = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsPPQVisible))); }
        }

        public int ProcessingCounter { get; set; }

        public int FilteredCounter { get; set; }
    }

    public partial class PlayingItem_DataModel
    {

        public static void stopCurrentPlayingItem()
        {
        }
        public static void stopCurrentItem_dontchangecurrentplayingitem()
        {
        }

        public static object CurrentPlayingItem { get; set; }
    }

    public enum PlaylistItemTypes
    {
        eList,
    }

    public partial class RadioStationProposal
    {

        public RadioStationProposal(object arg1)
        {
        }
        public RadioStationProposal()
        {
        }
    }

    public partial class ResultingTrackItem
    {

        public string Title { get; set; }
        public string Artist { get; set; }
    }

    public partial class RippingPresetGenres
    {
        public static BelsaTra.RSControls.RippingPresetGenres Instance { get; set; } = new BelsaTra.RSControls.RippingPresetGenres();

        public BelsaTra.RSControls.DefaultRippingPresetGenre DefaultRippingPresetGenre { get; set; } = new BelsaTra.RSControls.DefaultRippingPresetGenre();
    }

    public partial class SkinHelper
    {

        public static double normal_height_threshold { get; set; }

        public static double small_height_threshold { get; set; }

        public static double large_width_threshold { get; set; }

        public static double large_height_threshold { get; set; }

        public static void SetCalculatedResource(string arg1, object arg2)
        {
        }

        public static void UpdateSelectedTabBrushes(ManagedInterfaces.TormeraTabs tabTypeBeforeSwitch)
        {
        }

        public static event System.Action<string> CurrentSkinChanged;
        public static event System.Func<System.Windows.Media.Color, bool> AccentColorChanged;

        public static void UpdateStyleColors(System.Windows.Media.Color arg1, System.Windows.Media.Color arg2, System.Windows.Media.Color arg3, System.Windows.Media.Color arg4, System.Windows.Media.Color arg5)
        {
        }

        public static void LoadSkin(object currentSkinName)
        {
        }
    }

    public partial class SnapLayoutHelper
    {
        public static void RegisterSnapLayout(System.Windows.Controls.UserControl arg1, object maximizeButton, object restoreButton)
        {
        }
    }

    public partial class TvCountries
    {
        public static BelsaTra.RSControls.TvCountries Instance { get; set; } = new BelsaTra.RSControls.TvCountries();

        public BelsaTra.RSControls.CurrentTvCountry CurrentTvCountry { get; set; }

        public BelsaTra.RSControls.AvailableCountries AvailableCountries { get; } = new BelsaTra.RSControls.AvailableCountries();
    }

    public partial class TvGroupAvailabilities
    {

        public System.Action<TormeraComponents.TvGroupLevels> setMaxLevel { get; set; }

        public TormeraComponents.TvGroupLevels maxLevelShown { get; set; }

        public string countryCode { get; set; }
        public TormeraComponents.TvGroupLevels onSwitchMaxLevelOnOff(TormeraComponents.TvGroupLevels level)
        {
            return default;
        }
    }

    public enum UserConfirmationResult
    {
        NoConfirmation,
        Yes,
    }

    public partial class VideoPlayFullScreenControls
    {

        public void SoftClose()
        {
        }

        public void Hide()
        {
        }

        public void Show()
        {
        }

        public double Width { get; set; }

        public double Height { get; set; }

        public int Left { get; set; }
        public BelsaTra.RSControls.WPFWindow Owner { get; set; }

        public double Top { get; set; }
    }

    public enum WPFDialogResult
    {
        No,
        Yes,
        Cancel,
    }

    public partial class WPFDragDropListViewItem : System.Windows.Controls.ListViewItem
    {
    }

    public partial class WishesStationsQualityInfos
    {

        public bool EnableMP3WishHunting { get; set; }
        public bool allFormatsAreDisabled()
        {
            return default;
        }

        public WishesStationsQualityInfos(object radioStationsQualityData)
        {
        }

        public WishesStationsQualityInfos()
        {
        }
    }

    public partial class AudioSitesFactory
    {
        public string SearchQuery { get; set; }
    }

    public partial class Name
    {
    }

    public static partial class ObjectExtensions
    {
        public static BelsaTra.RSControls.CommandMenuFramework.SelectInfo4 Select(this object source, System.Func<object, object> arg1)
        {
            return default;
        }

        public static string[] ToArray(this object source)
        {
            return default;
        }

        public static void setCaptureVideoDataModel(this object source, Capture.ICaptureVideoDataModel dm)
        {
        }

        public static void setBusinessLogic(this object source, ManagedInterfaces.TVProgramsBusinessLogic businessLogic)
        {
        }

        public static void CopyFiles(this object source, System.Collections.Generic.IEnumerable<MediaManager.Model.FileBase> arg1, global::MediaManager.ViewModel.DeviceVm device)
        {
        }

        public static bool Any(this object source, System.Func<object, bool> arg1)
        {
            return default;
        }
    }


    /// <summary>The countries whose TV guide the server offers.</summary>
    public partial class AvailableCountries : System.Collections.Generic.List<CurrentTvCountry>
    {
    }

    public partial class CurrentTvCountry
    {
        public string CountryCode { get; set; }
    }

    public partial class DefaultRippingPresetGenre
    {

        public void Assign(object arg1, object text)
        {
        }

        public string CustomValue { get; set; }
        public bool? UseAutotag { get; set; }
    }

    public partial class DuplicateFilesPaths
    {
        public int Count { get; set; }
    }

    public partial class RecordingOptions
    {
        public BelsaTra.RSControls.FirstOrDefaultInfo5 FirstOrDefault(System.Func<object, bool> arg1)
        {
            return default;
        }
    }

    public partial class SelectedRecordingOption
    {
        public BelsaTra.RSControls.ValueInfo2 Value { get; set; }
    }


    public partial class FirstOrDefaultInfo5
    {
        public BelsaTra.RSControls.ValueInfo3 Value { get; set; }
    }

    public partial class ValueInfo2
    {
        public TormeraCapture.Shared.CaptureOperations.TormeraRecordingSpeed Value { get; set; }
    }


    public partial class ValueInfo3
    {
        public object Speed { get; set; }
    }





    public partial class Vlc
    {
    }


}

namespace BelsaTra.RSControls
{









}
