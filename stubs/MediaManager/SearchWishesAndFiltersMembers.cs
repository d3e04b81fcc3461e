// Stand-in for the product's MediaManager library: only the members that this program uses.
using System.Collections.Generic;
using System.Linq;

namespace MOP
{
    /// <summary>Named values attached to any object (kept as long as the object lives).</summary>
    public static partial class ExtendedDataExtensions
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, Dictionary<string, object>> data =
            new System.Runtime.CompilerServices.ConditionalWeakTable<object, Dictionary<string, object>>();

        public static void SetExtendedData(this object item, string key, object value)
        {
            data.GetOrCreateValue(item)[key] = value;
        }

        public static T GetExtendedData<T>(this object item, string key, T defaultValue)
        {
            return data.TryGetValue(item, out var values) && values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;
        }
    }
}

namespace HeaderItemExtension
{
    public partial class IntBox
    {
        public int Value { get; set; }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CmfPropertiesSelector
    {
        public virtual bool? IsVisible(object item, System.Windows.DependencyObject container)
        {
            return null;
        }
    }
}

namespace ManagedInterfaces
{
    public partial class BindableObject
    {
        /// <summary>Sets the field and notifies the property (and the other names given) when the value changes.</summary>
        public bool SetAndNotify<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null, params string[] otherPropertyNames)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            Notify(propertyName);
            foreach (var name in otherPropertyNames)
                Notify(name);
            return true;
        }

        public void Notify([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            AfterPropertyChanged(propertyName);
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        public static string GetStringResource(string key, string defaultValue)
        {
            return defaultValue ?? key;
        }

        public static string GetStringResource(string key, System.Windows.ResourceDictionary resources)
        {
            return resources?[key] as string ?? key;
        }

        public static object GetResource(string key)
        {
            return System.Windows.Application.Current?.TryFindResource(key);
        }

        public static void SetWindowOwner_MainWnd(System.Windows.Window window)
        {
            var main = System.Windows.Application.Current?.MainWindow;
            if (window != null && main != null && main != window)
                window.Owner = main;
        }

        public static void SetWindowOwner_MainWnd(WaitingWindow waitingWindow)
        {
        }

        public static T FindVisualAncestorByType<T>(System.Windows.DependencyObject element) where T : System.Windows.DependencyObject
        {
            while (element != null && !(element is T))
                element = element is System.Windows.Media.Visual || element is System.Windows.Media.Media3D.Visual3D
                    ? System.Windows.Media.VisualTreeHelper.GetParent(element)
                    : System.Windows.LogicalTreeHelper.GetParent(element);
            return element as T;
        }

        public static T FindVisualDescendantByType<T>(System.Windows.DependencyObject element) where T : System.Windows.DependencyObject
        {
            if (element == null)
                return null;
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(element, i);
                var found = child as T ?? FindVisualDescendantByType<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public partial class UIDispatcher
    {
        public static System.Windows.Threading.Dispatcher Dispatcher => System.Windows.Application.Current?.Dispatcher;
    }

    public partial class FilesUtils
    {
        public static void openPath(string path, bool selectInExplorer)
        {
            if (string.IsNullOrEmpty(path))
                return;
            if (selectInExplorer)
                System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + path + "\"");
            else
                System.Diagnostics.Process.Start(path);
        }
    }

    public partial class ScopedTraceNETSafe : System.IDisposable
    {
        public void Dispose()
        {
        }
    }
}

namespace BelsaTra.BaseServices.DebugUtils
{
    /// <summary>Trace scope: a no-op here (the product's tracer is absent).</summary>
    public partial class ScopedTraceNET : System.IDisposable
    {
        public ScopedTraceNET(string scopeName)
        {
        }

        public ScopedTraceNET()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>The video and the audio job queue views are both of this type.</summary>
    public partial class JobsViewVm
    {
        public int RemainingJobsCount { get; set; }

        public bool ShouldQueueRun { get; set; }

        public BelsaTra.RSControls.CommandMenuFramework.QueueStates QueueState { get; set; }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>Adorner that fills a rectangle of the adorned element with a brush.</summary>
    public partial class BrushAdorner : System.Windows.Documents.Adorner
    {
        private readonly System.Windows.Media.SolidColorBrush brush;
        private readonly System.Windows.Rect rect;

        public BrushAdorner(System.Windows.FrameworkElement adornedElement, System.Windows.Media.SolidColorBrush brush, System.Windows.Rect rect)
            : base(adornedElement)
        {
            this.brush = brush;
            this.rect = rect;
            IsHitTestVisible = false;
        }

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(brush, null, rect);
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class TVProgramsZoomInfo
    {
        public int? retryFullScreenIntervalMilliSecs { get; set; }

        public System.Windows.Int32Rect videoRect { get; set; }

        public System.Windows.Size browserSize { get; set; }
    }

    public partial class StringNoLocale
    {
        public static string format(string format, params object[] args)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
        }
    }

    public partial class ImageUtils
    {
        public static System.Windows.Media.Imaging.BitmapImage GetImageFromFile(string path, bool cacheOnLoad)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                return null;
            var image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            image.UriSource = new System.Uri(path, System.UriKind.Absolute);
            if (cacheOnLoad)
                image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }
}

namespace ManagedInterfaces
{
    public partial class PropertyChangedHelper
    {
        /// <summary>Runs action whenever source raises PropertyChanged for propertyName (owner is the listener).</summary>
        public static void IfPropertyChanged(object owner, object source, System.Action action, string propertyName)
        {
            if (source is System.ComponentModel.INotifyPropertyChanged notifier)
                notifier.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == propertyName)
                        action();
                };
        }
    }
}

namespace MediaManager.ViewModel
{
    public partial class TrackItem_HashGroupSeparator
    {
    }
}

namespace RSControls
{
    /// <summary>Context menu that stays open while its items are clicked.</summary>
    public partial class ContextMenu_StaysOpen : System.Windows.Controls.ContextMenu
    {
        public ContextMenu_StaysOpen()
        {
            StaysOpen = true;
        }
    }
}

namespace ManagedInterfaces
{
    public enum eFilterSimpleModes
    {
        eFilterSimpleModes_NoFilter,
        eFilterSimpleModes_MediumFilter,
        eFilterSimpleModes_UltraFilter,
    }
}

namespace BelsaTra.Utils
{
    public partial interface IFilterOptionsCfg
    {
        ManagedInterfaces.eFilterSimpleModes CurrentSimpleMode { get; set; }
    }
}

namespace BelsaTra.ArtistBrowser
{
    public partial class ArtistProposal : SearchProposalItem
    {
    }

    public partial class ArtistTrackProposal : SearchProposalItem
    {
    }

    public partial class CompilationProposal : SearchProposalItem
    {
    }

    public partial class TrackProposal : SearchProposalItem
    {
    }
}

namespace BelsaTra.RSControls
{
    public partial class GenreProposal : BelsaTra.ArtistBrowser.SearchProposalItem
    {
    }

    public partial class RadioStationProposal : BelsaTra.ArtistBrowser.SearchProposalItem
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class UIDispatcher
    {
        public static void BeginInvoke(System.Windows.Threading.DispatcherPriority priority, System.Action action)
        {
            Dispatcher?.BeginInvoke(priority, action);
        }
    }
}

namespace jData.media
{
    public partial class Track
    {
        public int itemID { get; set; }
    }
}

namespace MOP
{
    public partial class UIState
    {
        public bool IsCleaningDuplicatesMode { get; set; }
    }
}


namespace BelsaTra.Utils
{
    public partial class GenUtils
    {
        /// <summary>Number from a value of any numeric type or from its invariant text; 0 when it is none.</summary>
        public static double ObjectToDouble(object value)
        {
            if (value is string text)
                return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var parsed) ? parsed : 0;
            try
            {
                return System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.Exception)
            {
                return 0;
            }
        }
    }
}

// ---- dashboard, podcast, TV, search and wishes views ----
namespace GlobalPlayer
{
    public partial class PlayList
    {
        /// <summary>Hands the list the tab logic that sets its living (currently playing) item.</summary>
        public void setLivingItemSetter(object livingItemSetter)
        {
        }
    }
}

namespace Wishlist
{
    public partial class WishesAndSearchBusinessLogicBase : GlobalPlayer.ICustomLivePlayer
    {
        public bool PlayItem(object item)
        {
            return false;
        }
    }
}

namespace SearchMusic
{
    public partial class SearchMusicBusinessLogic
    {
        public void linkSearchResultsToPlayer(object sourceList)
        {
        }
    }
}

namespace MusicTelevision
{
    public partial class MusicTelevisionBusinessLogic : GlobalPlayer.ICustomLivePlayer
    {
        public bool PlayItem(object item)
        {
            return false;
        }
    }
}

namespace Dashboard
{
    public partial class DashboardDataModel : BelsaTra.Utils.BroadcastViewDataModel
    {
    }

    public partial class DashboardProposalsWebCtrlDataModel : Dialog_API.WebCtrlDataModel
    {
    }
}

namespace TormeraComponents
{
    public partial class TVProgramsDataModel : BelsaTra.Utils.BroadcastViewDataModel
    {
        public bool IsTwoColumnsViewOn { get; set; }

        /// <summary>The rows the TV list shows: the user stations added (the library's programmes are absent).</summary>
        public System.Collections.ObjectModel.ObservableCollection<TVPrograms.TVProgramItem> Items { get; } = new System.Collections.ObjectModel.ObservableCollection<TVPrograms.TVProgramItem>();
    }
}

namespace GlobalPlayer
{
    /// <summary>A play list is what the item display shows as its current list.</summary>
    public partial class PlayList : SolneTor.CurrentDisplayListInfo
    {
        /// <summary>The player bar's Play plays the display item through the list's own playDisplayItem.</summary>
        public override void playDisplayItem(SolneTor.CurrentDisplayItem currentDisplayItem, bool arg2)
        {
            playDisplayItem(currentDisplayItem as SolneTor.ItemDisplayData, arg2, null);
        }
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTStreamItem
    {
        public string StreamName { get; set; }

        public object StreamID { get; set; } = 0;

        public string StreamUID { get; set; }
    }
}

namespace Podcast
{
    public partial class PodcastItem
    {
        public string Name { get; set; }

        public string PodcastUID { get; set; }
    }
}

namespace GlobalPlayer
{
    public partial class PlayList
    {
        /// <summary>When false, the end of a track does not start the next item of this list.</summary>
        public bool HandleTrackEndedNotification { get; set; } = true;
    }
}

namespace ManagedConfig
{
    /// <summary>What a wish job records.</summary>
    public enum MediaTypes
    {
        MT_AudioOnly,
    }
}

namespace TaskDialogInterop
{
    public partial class TaskDialog
    {
        /// <summary>Shows a simple task dialog and returns the button that closed it.</summary>
        public static TaskDialogSimpleResult Show(CombinedMainInstructionAndContent text, TaskDialogCommonButtons commonButtons, TaskDialogIcon icon)
        {
            var result = Show(new TaskDialogOptions { MainInstruction = text.MainInstruction, Content = text.Content, CommonButtons = commonButtons, MainIcon = icon });
            return result != null ? result.Result : TaskDialogSimpleResult.Cancel;
        }
    }
}

namespace MediaManager.ViewModel
{
    /// <summary>The view model of one device (drive, phone, cloud) of the media library.</summary>
    public partial class DeviceVm
    {
        public global::MediaManager.Model.Device Device { get; set; }

        public global::MediaManager.Model.DeviceTypes Type { get; set; }

        public string Name { get; set; }

        public int ColorIndex { get; set; }

        public bool IsEnabled { get; set; }

        public bool HasFile { get; set; }

        public bool IsAvailable { get; set; }

        public bool CanEditDevice { get; set; }

        public bool IsOnline { get; set; }

        public bool IsReadOnly { get; set; }
    }
}

namespace MediaManager.Reorganize
{
    /// <summary>What a reorganize rule applies to (flags: All holds Music and Video).</summary>
    [System.Flags]
    public enum RuleTypes
    {
        Music = 1,
        Video = 2,
        All = Music | Video,
        NormalizeByRms = 4,
    }

    /// <summary>One part of a rule's naming pattern (a tag, a folder level, a text).</summary>
    public partial interface IRuleAttribute
    {
    }

    /// <summary>A fixed text between the tag parts of a naming pattern.</summary>
    public partial class TextOnlyAttribute : IRuleAttribute
    {
    }

    /// <summary>A rule that names and sorts files into folders.</summary>
    public partial class Rule
    {
        public Rule()
        {
        }

        public Rule(RuleTypes type, string name)
        {
            Type = type;
            Name = name;
        }

        public string Name { get; set; }

        public RuleTypes Type { get; set; }

        public bool IsCustom { get; set; } = true;

        public bool IsGroup { get; set; }

        public bool IsHidden { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<IRuleAttribute> RuleAttributes { get; } = new System.Collections.ObjectModel.ObservableCollection<IRuleAttribute>();

        /// <summary>A copy of the rule (its attributes included).</summary>
        public Rule Clone
        {
            get
            {
                var copy = new Rule(Type, Name) { IsCustom = IsCustom, IsGroup = IsGroup, IsHidden = IsHidden };
                foreach (var attribute in RuleAttributes)
                    copy.RuleAttributes.Add(attribute);
                return copy;
            }
        }

        public void Validate(bool isNew)
        {
        }
    }

    /// <summary>All rules of the program, looked up by name.</summary>
    public partial class RuleCollection : System.Collections.ObjectModel.ObservableCollection<Rule>
    {
        public static RuleCollection Instance { get; } = new RuleCollection();

        public static void Save()
        {
        }

        public System.Collections.Generic.IEnumerable<Rule> CustomRules => this.Where(r => r.IsCustom);

        public Rule this[string name] => this.FirstOrDefault(r => r.Name == name);

        public void Add(Rule rule, bool isCustom)
        {
            rule.IsCustom = isCustom;
            Add(rule);
        }

        public void Hide(Rule rule)
        {
            if (rule != null)
                rule.IsHidden = true;
        }
    }
}

namespace MediaManager
{
    /// <summary>The device manager's view model is the device configuration's.</summary>
    public partial class VmInfo : global::MediaManager.DeviceConfig.DeviceConfigVm
    {
    }
}

namespace MediaManager.IO
{
    /// <summary>The IO of a device that a plugin (phone, cloud) provides.</summary>
    public partial class PhysicalPluginDeviceIO : BelsaTra.Utils.DeviceIO
    {
        public global::MediaManager.IO.MoPluginInfo MoPlugin { get; set; }
    }

    public partial class MoPluginInfo
    {
        public bool HasLogin { get; set; }
    }
}

namespace MediaManager.ViewModel
{
    public partial class DeviceVm
    {
        public enum ConnectionErrors
        {
            None,
            NotLoggedOn,
        }

        public ConnectionErrors ConnectionError { get; set; }

        public bool IsSearchResults { get; set; }
    }
}

namespace BelsaTra.Utils
{
    public partial class CountInfo
    {
        private readonly System.Collections.Generic.Dictionary<global::MediaManager.Model.Device, int> counts = new System.Collections.Generic.Dictionary<global::MediaManager.Model.Device, int>();

        /// <summary>The count of files on the given device (0 when none was set).</summary>
        public int this[global::MediaManager.Model.Device device]
        {
            get { return device != null && counts.TryGetValue(device, out int n) ? n : 0; }
            set { if (device != null) counts[device] = value; }
        }
    }
}

namespace DragDropManager
{
    public partial class DropInfo
    {
        /// <summary>The element under the mouse that takes the drop.</summary>
        public object VisualTargetItem { get; set; }
    }
}

namespace BelsaTra.RSControls
{
    public static partial class ObjectExtensions
    {
        /// <summary>Queues copying the files onto the device.</summary>
        public static void CopyFiles(this object source, System.Collections.Generic.IEnumerable<global::MediaManager.Model.FileBase> files, global::MediaManager.Model.Device device)
        {
        }
    }
}

namespace MediaManager.Model
{
    public partial class RootDirectory
    {
        public RootDirectory(string path, Types type)
        {
            Path = path;
            Type = type;
        }

        public string Path { get; set; }

        public Types Type { get; set; }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>An observable list kept in the order of its Comparer.</summary>
    public partial class SortedCollectionTs<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public System.Collections.Generic.IComparer<T> Comparer { get; set; }

        /// <summary>The same items, for binding.</summary>
        public System.Collections.ObjectModel.ObservableCollection<T> ObservableList => this;

        public void Add(System.Collections.Generic.IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }

        public void AddRange(System.Collections.Generic.IEnumerable<T> items)
        {
            Add(items);
        }

        /// <summary>Puts the items in the Comparer's order (null items first).</summary>
        public void UpdateObservableList()
        {
            if (Comparer == null)
                return;
            var sorted = new System.Collections.Generic.List<T>(Items);
            sorted.Sort((x, y) => x == null ? (y == null ? 0 : -1) : y == null ? 1 : Comparer.Compare(x, y));
            for (int i = 0; i < sorted.Count; i++)
            {
                int from = IndexOf(sorted[i]);
                if (from != i)
                    Move(from, i);
            }
        }
    }
}

namespace MediaManager.DeviceConfig
{
    public partial class AudioRules
    {
        public bool IsLoaded { get; set; }
    }

    public partial class VideoRules
    {
        public bool IsLoaded { get; set; }
    }
}

namespace BelsaTra.Utils
{
    public partial interface IDirectoryInfo
    {
        bool Exists { get; }
    }
}

namespace TormeraComponents
{
    public partial class SearchHistoryItem
    {
        public string HistoryItemText { get; set; }
    }
}

namespace ManagedInterfaces
{
    public partial class TVProgramsBusinessLogic
    {
        /// <summary>
        /// Reads the file as an M3U playlist (an "#EXTINF:...,Name" line, then the station's address line) and adds
        /// each station as AddUserStation does; with validate, an address that is not a well-formed absolute URI
        /// is not taken (no network check). Gives how many were added.
        /// </summary>
        public System.Threading.Tasks.Task<int> ImportUserStationsAsync(string file, bool validate)
        {
            int count = 0;
            string name = null;
            foreach (var line in System.IO.File.ReadLines(file))
            {
                var text = line.Trim();
                if (text.StartsWith("#EXTINF:", System.StringComparison.OrdinalIgnoreCase))
                {
                    int comma = text.IndexOf(',');
                    name = comma < 0 ? null : text.Substring(comma + 1).Trim();
                }
                else if (text.Length > 0 && !text.StartsWith("#"))
                {
                    if (!validate || System.Uri.IsWellFormedUriString(text, System.UriKind.Absolute))
                    {
                        AddUserStation(name, text);
                        count++;
                    }
                    name = null;
                }
            }
            return System.Threading.Tasks.Task.FromResult(count);
        }
    }
}

namespace SearchMusic
{
    /// <summary>An entry of the search result lists (track, album, group header).</summary>
    public partial class SearchMusicItemBase : GlobalPlayer.PlayableItem
    {
        /// <summary>Compares entries by reference, not by value.</summary>
        public static System.Collections.Generic.IEqualityComparer<SearchMusicItemBase> ReferenceComparer { get; } = new ReferenceEqualityComparer();

        public string Title { get; set; }

        public string Artist { get; set; }

        public ListItemData ListItemData { get; set; } = new ListItemData();

        private sealed class ReferenceEqualityComparer : System.Collections.Generic.IEqualityComparer<SearchMusicItemBase>
        {
            public bool Equals(SearchMusicItemBase x, SearchMusicItemBase y) => ReferenceEquals(x, y);

            public int GetHashCode(SearchMusicItemBase obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }

    public partial class ListItemData
    {
        public int itemID { get; set; }
    }

    public partial class SearchTrackData : SearchMusicItemBase
    {
    }

    public partial class ListView_AlbumBase : SearchMusicItemBase
    {
    }

    public partial class SearchHistoryItem_TopSongs : TormeraComponents.SearchHistoryItem
    {
    }
}

namespace BelsaTra.ArtistBrowser
{
    public partial class SearchHistoryItem_TopArtists : TormeraComponents.SearchHistoryItem
    {
    }

    public partial class SpecialProposal_FavList : SearchProposalItem
    {
    }

    public partial class ArtistProposal
    {
        public ArtistProposal(NewArtistBrowser.ArtistData artist)
        {
            SearchProposalType = SearchProposals.ARTIST;
            ArtistName = artist?.ArtistName;
            SearchProposal_DisplayText = ArtistName;
        }
    }
}

namespace GlobalPlayer
{
    public partial class PlayList
    {
        /// <summary>When set, the end of a track starts the next one of this list.</summary>
        public bool HasAutoPlayNextFeature { get; set; }

        /// <summary>Called with the display item when the item display selects one of this list.</summary>
        public System.Action<object> onDisplayItemSelected { get; set; }
    }
}

namespace TormeraComponents.Utils
{
    public partial class DelayHelper
    {
        /// <summary>Runs the action with the argument once the given seconds have passed (on the UI dispatcher).</summary>
        public static void Delay<T>(double seconds, System.Action<T> action, T argument)
        {
            var timer = new System.Windows.Threading.DispatcherTimer { Interval = System.TimeSpan.FromSeconds(seconds) };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                action(argument);
            };
            timer.Start();
        }
    }
}

namespace SearchMusic
{
    public partial class SearchResultData
    {
        public string Name4Album { get; set; }
    }

    public partial class SearchTrackData
    {
        public string AlbumName { get; set; }
    }
}

namespace Music
{
    /// <summary>The import entry of the music search drop-down.</summary>
    public partial class SearchProposalDropdownItemDataModel_Import
    {
        public bool IsWebsite { get; set; }
    }
}

namespace Wishlist
{
    public partial class DataModelInfo : SearchMusic.SearchMusicDataModel
    {
    }

    public partial class ArtistWish : BaseWish
    {
    }

    public partial class TrackWish : BaseWish
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class WishesTabDataModel : Wishlist.DataModelInfo
    {
    }

    public partial class CurrentWishlistItem : global::WishlistItem
    {
    }
}

namespace BelsaTra.ArtistBrowser
{
    public partial class FavlistItem
    {
        public string Uid { get; set; }
    }
}
