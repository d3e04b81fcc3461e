// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.ArtistBrowser
{
    public partial class ArtistItem : BelsaTra.Utils.WishableInterface
    {
        public string Artist { get; set; }
    }

    public partial class AlbumItem : BelsaTra.Utils.WishableInterface
    {
        public string Artist { get; set; }
    }

    public partial class ArtistTitleItem : BelsaTra.Utils.WishableInterface
    {
        public int SequenceNumber { get; set; }
        public int HitRank { get; set; }
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RecordingTimerJob
    {
        public System.DateTime StartDateTime { get; set; }
    }
}


namespace BelsaTra.Utils
{
    /// <summary>A skin resource holding a strip of icons.</summary>
    public partial class ImageList
    {
        public System.Collections.Generic.List<System.Windows.Media.ImageSource> Icons { get; } = new System.Collections.Generic.List<System.Windows.Media.ImageSource>();

        public int IconCount() => Icons.Count;

        public System.Windows.Media.ImageSource GetIcon(int index) => index >= 0 && index < Icons.Count ? Icons[index] : null;
    }

    public partial class GenUtils
    {
        public static bool ObjectToBool(object value) => value is string text ? bool.TryParse(text, out bool parsed) && parsed : value is System.IConvertible && System.Convert.ToBoolean(value);
    }

    public partial class RadioStationsRestrictionsDataModel
    {
        public enum eRestrictType
        {
            adminRestricted,
            eAdvanced,
        }

        public eRestrictType RestrictType { get; set; }
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RadioAndWishesFilterDataModel
    {
        public enum ValidationResult
        {
            NoErrors,
            NonNumbersInMinMax,
            MinGreaterThenMax,
        }

        public ValidationResult SaveToConfig() => ValidationResult.NoErrors;
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    /// <summary>Lets a command menu item pass when its related items are all of type T and pass.</summary>
    public abstract partial class ItemFilter<T> : IItemFilter
    {
        public static string GetUid(object item) => (item as IFavoriteItem)?.Uid?.ToString();

        protected virtual bool PassItem(T item) => true;

        protected virtual bool PassRelatedItems(System.Collections.Generic.IEnumerable<T> items) => System.Linq.Enumerable.All(items, PassItem);

        bool IItemFilter.PassItem(object item) => item is T t && PassItem(t);

        bool IItemFilter.PassRelatedItems(System.Collections.Generic.List<object> items)
            => items != null && items.Count > 0 && System.Linq.Enumerable.All(items, i => i is T) && PassRelatedItems(System.Linq.Enumerable.Cast<T>(items));
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTListServerItem : global::RTListItem
    {
        public TormeraComponents.Radio_Database.RadioStreamItem StreamItem { get; set; } = new TormeraComponents.Radio_Database.RadioStreamItem();

        public bool IsListening { get; set; }

        public AutoRip.eServerStatus ServerStatus { get; set; }

        public bool IsPlaying { get; set; }

        public object Genres { get; set; }

        public string TitleName { get; set; }

        public string ArtistName { get; set; }

        public bool IsDownloading { get; set; }

        public BelsaTra.Utils.RecordingStateType RecordingState { get; set; }

        public bool IsContinous { get; set; }

        public bool IsRecordingTimer { get; set; }

        public bool IsActive { get; set; }

        public event System.Action OnItemDataChanged;

        public string getLivingItemBroadcastUID()
        {
            return default;
        }

        public object Name { get; set; }
    }
}

namespace TormeraComponents.Radio_Database
{
    public partial class RadioStreamItem
    {
        public int FavStatStreamActiveList { get; set; }
        public int FavStatStreamOtherList { get; set; }
        public bool IsFavorite { get; set; }
        public int Bitrate { get; set; }
        public string Country { get; set; }
        public string WebSite { get; set; }

        public object StationID { get; set; }
    }
}

namespace BelsaTra.Utils
{
    public partial class TormeraIdGenerator
    {
        public static System.DateTime ParseTormeraId(string id) => default;
    }

    public partial class GUIUtils
    {
        /// <summary>The nearest visual parent of type T that passes the predicate (any, when it is null).</summary>
        public static T FindAncestor<T>(System.Windows.DependencyObject start, System.Func<T, bool> predicate) where T : class
        {
            for (var d = start == null ? null : System.Windows.Media.VisualTreeHelper.GetParent(start); d != null; d = System.Windows.Media.VisualTreeHelper.GetParent(d))
            {
                if (d is T t && (predicate == null || predicate(t))) return t;
            }
            return null;
        }
    }
}

namespace RSLogger
{
    public partial interface IRSLogger
    {
        void ErrorExt(System.Exception e, params string[] context);
    }

    public partial class RSLogManager
    {
        public static RSLogger.IRSLogger GetLogger(string name) => DefaultLogger;
    }

    public partial class DefaultLogger
    {
        public void ErrorExt(System.Exception e, params string[] context)
        {
        }
    }
}

public partial interface IAudioStream
{
    int Id { get; }
    string Name { get; }
    string Language { get; }
    string Quality { get; }
}

public partial class RTListDataContext
{
    public TormeraComponents.AutoRipContext.RTListServerItem CurrentSelectedServerItem { get; set; }
}

/// <summary>The station view's lists and which of them it shows (the view's toggles bind to these).</summary>
public partial class CurrentSingleStation : ManagedInterfaces.BindableObject
{
    private bool isPlaylistsTabSelected = true, isSuggestionsTabSelected, isShowsTabSelected, isNewsTabSelected;

    public bool IsPlaylistsTabSelected { get => isPlaylistsTabSelected; set => SetAndNotify(ref isPlaylistsTabSelected, value); }
    public bool IsSuggestionsTabSelected { get => isSuggestionsTabSelected; set => SetAndNotify(ref isSuggestionsTabSelected, value); }
    public bool IsShowsTabSelected { get => isShowsTabSelected; set => SetAndNotify(ref isShowsTabSelected, value); }
    public bool IsNewsTabSelected { get => isNewsTabSelected; set => SetAndNotify(ref isNewsTabSelected, value); }
    public System.Collections.ObjectModel.ObservableCollection<RTHistoryItem> PlaylistsHistoryList { get; } = new System.Collections.ObjectModel.ObservableCollection<RTHistoryItem>();
}

namespace TormeraComponents
{
    public enum eRadioViewNavigationType
    {
        RECORDINGS,
        TITLE_HISTORY,
        FAVLIST_ITEM,
        FAVLIST,
        ToRecordFlat,
        ToRecordTree,
        ToWishHunting,
    }
}

namespace TormeraComponents.AutoRipContext
{
    public enum eRecordingTimerStatus
    {
        eFailed,
        eFinished,
        eOverdue,
        ePaused,
        eWaiting,
        eActive,
        Missed,
        Performed,
        Stopping,
        InProgress,
        Starting,
        Scheduled,
    }

    public partial class RTDataModel : RTBusinessLogicDataModel
    {
        public string PartialStartStopBtnText { get; set; }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>Times the scope it is created for, until it is disposed.</summary>
    public partial class HpcHelperNET : System.IDisposable
    {
        private readonly System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();

        public HpcHelperNET(string scopeName)
        {
            ScopeName = scopeName;
        }

        public string ScopeName { get; }

        public System.TimeSpan Elapsed => watch.Elapsed;

        public void Dispose() => watch.Stop();
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        /// <summary>
        /// Index of the item whose container holds the element, or -1; treeLevel tells how many
        /// levels below the container the element is.
        /// </summary>
        public static int FindIndexFromContainer(System.Windows.Controls.ItemContainerGenerator generator, System.Windows.DependencyObject element, out int treeLevel)
        {
            treeLevel = 0;
            for (var d = element; d != null; d = System.Windows.Media.VisualTreeHelper.GetParent(d), treeLevel++)
            {
                int index = generator.IndexFromContainer(d);
                if (index >= 0) return index;
            }
            treeLevel = 0;
            return -1;
        }

        /// <summary>The same, for the form that hands the level in by reference.</summary>
        public static int FindIndexFromContainer(System.Windows.Controls.ItemContainerGenerator generator, System.Windows.UIElement element, ref int treeLevel)
        {
            return FindIndexFromContainer(generator, element, out treeLevel);
        }
    }

}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTListLabelItem
    {
        public TormeraComponents.eRadioViewNavigationType NavType { get; set; }
    }
}

namespace VlcRunner
{
    public partial class Player
    {
        public int CurrentAudioTrackId { get; set; }

        /// <summary>The tracks of the loaded media (audio, video and subtitle track infos).</summary>
        public System.Collections.Generic.List<object> Tracks { get; } = new System.Collections.Generic.List<object>();

        /// <summary>0 to 100.</summary>
        public int Volume { get; set; }

        public event System.EventHandler MediaEnded;
    }
}

namespace MediaManager
{
    /// <summary>The audio streams of a media and the one that plays.</summary>
    public partial class MediaStreamCollection : ManagedInterfaces.BindableObject
    {
        private IAudioStream currentAudio;

        public System.Collections.Generic.List<IAudioStream> AudioStreams { get; } = new System.Collections.Generic.List<IAudioStream>();

        public IAudioStream CurrentAudio
        {
            get => currentAudio;
            set => SetAndNotify(ref currentAudio, value);
        }

        public void SetAll(System.Collections.Generic.IEnumerable<IAudioStream> streams)
        {
            AudioStreams.Clear();
            AudioStreams.AddRange(streams);
            Notify(nameof(AudioStreams));
        }

        public void IfPropertyChanged(System.Action action, string propertyName)
        {
            PropertyChanged += (_, e) => { if (e.PropertyName == propertyName) action(); };
        }
    }
}

namespace MediaManager.Model
{
    public static partial class MediaTypesExtension
    {
        public static bool IsMusic(this MediaTypes type) => type == MediaTypes.MusicFiles || type == MediaTypes.MusicVideos;

        public static bool IsMovies(this MediaTypes type) => type == MediaTypes.Movies || type == MediaTypes.MOVIE;

        public static bool IsVideo(this MediaTypes type) => type == MediaTypes.MusicVideos || type == MediaTypes.OtherVideos || type == MediaTypes.VideoPodcasts || type == MediaTypes.TvEpisode || type.IsMovies();

        public static bool IsAudio(this MediaTypes type) => type == MediaTypes.MusicFiles || type == MediaTypes.OtherAudios || type == MediaTypes.AudioBooks || type == MediaTypes.AudioPodcasts || type == MediaTypes.RecordedStreams || type == MediaTypes.Ringtone;
    }
}

namespace MediaManager.ItemDisplay
{
    public partial class VideoInfo3
    {
        public System.Collections.Generic.List<global::MediaManager.SubtitleFile> Subtitles { get; set; }
    }
}



namespace GlobalPlayer
{
    public partial class CurrentPlayingItem : PlayableItem
    {
    }
}

namespace BelsaTra.Data
{
    public partial class DataModelInterface
    {
        public virtual void InitializeArtistBrowserDataModel()
        {
        }
    }
}

namespace TormeraComponents
{
    public partial class ArtistBrowserDataModelBase : BelsaTra.Data.DataModelInterface
    {
        public void triggerSearch(object item)
        {
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class GenUtils
    {
        public static object GetResource(System.Windows.ResourceDictionary resources, string key, object defaultValue)
            => resources != null && resources.Contains(key) ? resources[key] : defaultValue;
    }
}

namespace TormeraComponents.FileEditor.Video
{
    public partial class SimpleFramesViewer
    {
        public BelsaTra.Utils.FramesManager FramesManager { get; } = new BelsaTra.Utils.FramesManager();
    }
}

namespace TormeraComponents.Utils
{
    public partial class DelayHelper
    {
        public static void DelayFirstCall(int milliseconds, System.Action action)
        {
            var timer = new System.Windows.Threading.DispatcherTimer { Interval = System.TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                action();
            };
            timer.Start();
        }
    }
}


namespace ManagedConfig
{
    public partial class PlayerConfig : System.ComponentModel.INotifyPropertyChanged
    {
        public enum SubtitlePositions
        {
            TopLeft,
            TopCenter,
            TopRight,
            MiddleLeft,
            Middle,
            MiddleRight,
            BottomLeft,
            Bottom,
            BottomRight,
            Top,
            Left,
            Center,
            Right,
            LeftCenter,
            RightCenter,
        }

        public enum SubtitleSizes
        {
            Small,
            Medium,
            Large,
        }

        public static PlayerConfig Instance { get; } = new PlayerConfig();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private SubtitlePositions subtitlePosition = SubtitlePositions.Bottom;
        public SubtitlePositions SubtitlePosition
        {
            get => subtitlePosition;
            set { subtitlePosition = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(SubtitlePosition))); }
        }

        private SubtitleSizes subtitleSize = SubtitleSizes.Medium;
        public SubtitleSizes SubtitleSize
        {
            get => subtitleSize;
            set { subtitleSize = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(SubtitleSize))); }
        }
    }
}

namespace TormeraBase.Progress
{
    public partial class ProgressCollection
    {
        public ProgressCollection(ProgressStateSource stateSource)
        {
        }
    }
}

namespace TormeraComponents.Utils
{
    public partial class LogHelper
    {
        public static void Error(string message, System.Exception exception = null)
        {
        }
    }
}

namespace Capture
{
    public partial class DownloadingQueue
    {
        public void MoveToTopOfQueue(CapturedItem item)
        {
        }

        public void RemoveFromQueue(CapturedItem item)
        {
        }
    }
}


namespace BelsaTra.RSControls.CommandMenuFramework
{
    /// <summary>Passes when all related items are alike (Equals) and the first one passes on its own.</summary>
    public partial class SimilarItemsFilter<T> : ItemFilter<T>
    {
        public virtual bool Equals(T x, T y) => object.Equals(GetItem(x), GetItem(y));

        public virtual int GetHashCode(T obj) => GetItem(obj)?.GetHashCode() ?? 0;

        protected virtual bool PassSingleItem(T item) => true;

        protected virtual object GetItem(object item) => item;

        protected override bool PassRelatedItems(System.Collections.Generic.IEnumerable<T> items)
        {
            var list = System.Linq.Enumerable.ToList(items);
            return list.Count > 0 && System.Linq.Enumerable.All(list, i => Equals(list[0], i))
                && GetItem(list[0]) is T first && PassSingleItem(first);
        }
    }
}

namespace BelsaTra.RSControls
{
    public partial class VirtualWrapPanelWithTilesAndLines
    {
    }
}

namespace NewArtistBrowser
{
    public partial class ArtistBrowserUserControlDataModel
    {
        public bool IsPinned { get; set; }

        public bool IsAutoplayVisible { get; set; }

        public object ArtistError { get; set; }
    }
}

namespace TormeraComponents
{
    public partial class PodcastGUIItemBase
    {
        public bool IsVideo { get; set; }

        public string PodcastUID { get; set; }
    }
}

namespace TormeraComponents
{
    public partial class ListItemBase : SolneTor.CurrentDisplayItem
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        public const int WM_GETMINMAXINFO = 0x0024;


        public static void WmGetMinMaxInfo_AdjustedToWorkArea(System.IntPtr hwnd, System.IntPtr lParam, int minWidth, int minHeight)
        {
        }
    }
}

namespace Dialog_API
{
    public partial class DialogAPI
    {
    }
}

namespace SearchMusic
{
    public partial class SearchMusicBusinessLogic
    {
        public void SetAlwaysAutoPlayForMusicUniverse()
        {
        }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>Plain stand-in for the Win32 hook and cursor calls: no hook is installed here.</summary>
    public partial class User32
    {
        /// <summary>
        /// Installs no hook and always returns IntPtr.Zero, the value that the Win32
        /// SetWindowsHookEx gives only when installing the hook fails.
        /// </summary>
        public static System.IntPtr SetWindowsHookEx(object hookType, HookProc hookProc, System.IntPtr module, int threadId)
        {
            return System.IntPtr.Zero;
        }

        /// <summary>
        /// Always reports success and removes nothing, whereas the Win32 UnhookWindowsHookEx
        /// actually takes the hook out of its chain.
        /// </summary>
        public static bool UnhookWindowsHookEx(System.IntPtr hook)
        {
            return true;
        }

        /// <summary>
        /// Always returns IntPtr.Zero without passing the call on, whereas the Win32 CallNextHookEx
        /// hands the hook information to the next hook in the chain and returns that hook's result.
        /// </summary>
        public static System.IntPtr CallNextHookEx(System.IntPtr hook, int code, System.IntPtr wParam, System.IntPtr lParam)
        {
            return System.IntPtr.Zero;
        }

    }

    public partial class GUIUtils
    {
        /// <summary>True when the screen point lies inside the window's bounds.</summary>
        public static bool IsMouseOverWindow(System.Windows.Window window, Win32Structures.POINT point)
        {
            return window != null && point.x >= window.Left && point.x < window.Left + window.ActualWidth
                && point.y >= window.Top && point.y < window.Top + window.ActualHeight;
        }
    }
}

namespace SearchMusic
{
    public partial class SearchMusicDataModel
    {
        public object LastSelectedTopArtistUid { get; set; }
    }
}

namespace BelsaTra.RSControls
{
    public partial class VirtualizingBasePanelWithScrollInfo : System.Windows.Controls.Primitives.IScrollInfo
    {
        public System.Func<bool> DontComputeItemsSizeOnItemsChanged { get; set; }

        public bool CanVerticallyScroll { get; set; }
        public bool CanHorizontallyScroll { get; set; }
        public double ExtentWidth { get; protected set; }
        public double ExtentHeight { get; protected set; }
        public double HorizontalOffset { get; protected set; }
        public double VerticalOffset { get; protected set; }
        public System.Windows.Controls.ScrollViewer ScrollOwner { get; set; }

        public virtual void SetVerticalOffset(double offset)
        {
            VerticalOffset = System.Math.Max(0, offset);
            ScrollOwner?.InvalidateScrollInfo();
            InvalidateMeasure();
        }

        public virtual void SetHorizontalOffset(double offset)
        {
            HorizontalOffset = System.Math.Max(0, offset);
            ScrollOwner?.InvalidateScrollInfo();
            InvalidateMeasure();
        }

        public void LineLeft() => SetHorizontalOffset(HorizontalOffset - 1);
        public void LineRight() => SetHorizontalOffset(HorizontalOffset + 1);
        public void PageLeft() => SetHorizontalOffset(HorizontalOffset - ViewportWidth);
        public void PageRight() => SetHorizontalOffset(HorizontalOffset + ViewportWidth);
        public void MouseWheelLeft() => LineLeft();
        public void MouseWheelRight() => LineRight();

        public System.Windows.Rect MakeVisible(System.Windows.Media.Visual visual, System.Windows.Rect rectangle) => rectangle;
    }
}

namespace MediaManager.ViewModel
{
    /// <summary>One editable text tag of the edited items.</summary>
    public partial class EditableTextProperty
    {
        public string Value { get; set; }
    }

    public partial class MoEditableData : ManagedInterfaces.EditableItems.EditableData<global::MediaFile>
    {

    }
}

namespace MediaManager
{
    /// <summary>The organizer's command that looks the tags of music files up on the internet.</summary>
    public partial class MusicTagsFromInternet
    {
        public void Execute(object parameter)
        {
        }
    }
}

namespace TVPrograms
{
    /// <summary>A TV programme is played like any other playable item.</summary>
    public partial class TVProgramItem : GlobalPlayer.PlayableItem
    {
    }
}

namespace Capture
{
    /// <summary>A captured item is shown in the item display like the other items.</summary>
    public partial class CapturedItem : SolneTor.ItemDisplayData
    {
    }
}

namespace SearchMusic
{
    /// <summary>The overview's business logic on the search tab.</summary>
    public partial class OverviewBusinessLogic_SearchTab : BelsaTra.Utils.OverviewBusinessLogic
    {
    }
}

namespace TormeraComponents.Templist
{
    /// <summary>A playlist of a service chosen as the main item of the music tab.</summary>
    public partial class TemplistProposal : BelsaTra.ArtistBrowser.SearchProposalItem
    {
    }
}

namespace TormeraComponents.TormeraConcept_MultipleSelection
{
    /// <summary>Several artists/items chosen together as the main item.</summary>
    public partial class MultipleSelectionProposal : BelsaTra.ArtistBrowser.SearchProposalItem
    {
    }
}

namespace BelsaTra.ArtistBrowser
{
    public static partial class SearchProposalsExtensions
    {
        /// <summary>Whether the track lists of this kind of main item may use two lines per track.</summary>
        public static bool CanTracksBeDisplayedOnTwoLines(this SearchProposals searchProposalType)
        {
            return false;
        }
    }
}
