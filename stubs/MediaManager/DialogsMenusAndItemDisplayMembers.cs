// Stand-in for the product's Dialog_API, BelsaTra.Utils and SolneTor libraries: only the members that this program uses.
namespace Dialog_API
{
    public partial class DialogAPI
    {
        public static DialogAPI Instance { get; set; } = new DialogAPI();

        public void DoProprietaryWindowPositioning(BelsaTra.RSControls.WPFWindow arg1, object sizeData, object positionData, bool isFrameless)
        {
        }

        private System.Action afterActivity;

        public void StopNotifyingAfterActivity()
        {
            afterActivity = null;
        }

        /// <summary>Keeps the action for the user's next activity (the kernel that would report it is absent).</summary>
        public void NotifyAfterActivity(System.Action arg1, bool arg2)
        {
            afterActivity = arg1;
        }

        public void initializeTestingToolSession(TormeraComponents.MessagingTestToolLicenseManager testLicenseManager)
        {
        }

        public void ReportToServer(object vERSION_COMPATIBILITY)
        {
        }

        public void SetStartupOver()
        {
        }

        public void TormeraIsClosing(bool arg1)
        {
        }

        public void ShowBuyNowDialog()
        {
        }
    }

    public partial class General
    {
        public string content { get; set; }
        public string caption { get; set; }
        public bool modal { get; set; }
    }

    public partial class PreBuyNowFeatureTexts
    {
        public string Caption { get; set; }
        public string MainInstruction { get; set; }
        public string Description { get; set; }
        public string LinkText { get; set; }
        public string UrlHyperlink { get; set; }
        public string TextButtonOK { get; set; }
        public string TextButtonCancel { get; set; }
    }
}

namespace BelsaTra.Utils
{
    public partial class UserConfirmationDialogsManager
    {
        public static System.Func<BelsaTra.Utils.ICommonConfig, bool> LegalWarning_MusicWishes_Delegate { get; set; }
    }
}

namespace MusicTelevision
{
    public partial class NewChannel
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Genre { get; set; }
        public string CountryCode { get; set; }
    }

    public partial class CountryDictionary : System.Collections.Generic.Dictionary<string, string>
    {
    }

    public partial class MusicTelevisionBusinessLogic
    {
        public bool TestChannel(MusicTelevision.NewChannel newChannel)
        {
            return false;
        }
    }
}

namespace ImproveFiles
{
    public partial class ImproveFilesBusinessLogic : IImproveFilesBs
    {
    }

    public partial class Vm
    {
        public System.Collections.Generic.List<ImprovementJobParent> AllLocalJobs { get; set; } = new System.Collections.Generic.List<ImprovementJobParent>();
    }

    public partial class ProgressInfo
    {
        public bool IsResuming { get; set; }
        public bool IsPausing { get; set; }
    }
}

namespace TormeraComponents
{
    public partial class LicenseEditDialogParams
    {
        public bool showModal { get; set; }
        public string captionOverride { get; set; }
        public string contentOveride { get; set; }
        public object dialogAPIPosistioningData { get; set; }
        public System.Action actionAfterDialogClosing { get; set; }
        public System.Windows.Window owner { get; set; }
    }
}

namespace SolneTor
{
    /// <summary>A row or view model that stands for one item and hands out its display data.</summary>
    public partial interface IItemDisplayDataProvider
    {
        SolneTor.ItemDisplayData getDisplayItem();
    }

    /// <summary>The library's display data of one item (a track, station, episode...).</summary>
    public partial class ItemDisplayData : GlobalPlayer.PlayableItem, System.ComponentModel.INotifyPropertyChanged, IItemDisplayDataProvider
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string albumArtist { get; set; }

        public string PodcastFirstEpisode { get; set; }

        public string PodcastEpisodePublishDate { get; set; }

        public bool IsAlbumModified { get; set; }

        public virtual SolneTor.ePodcastType PodcastType { get; set; }

        public virtual bool CanChangeCover { get; set; }

        public virtual bool IsEditInDialogEnabled { get; set; }

        public virtual bool IsNonMusicVideo { get; set; }

        public virtual bool HasLyrics { get; set; }

        public static ItemDisplayData CurrentMOPObject { get; set; }

        public bool IsPlayable { get; set; }

        public bool DisplayAsFile { get; set; }

        public bool IsEditable { get; set; }

        public string SourceURL { get; set; }

        public string CountryCode { get; set; }

        public string MediaType { get; set; }

        public string FileName { get; set; }

        public int Bitrate { get; set; }

        public int Year { get; set; }

        public string Genre { get; set; }

        public string Album { get; set; }

        public string Artist { get; set; }

        public string Title { get; set; }

        public virtual bool CanStartPlay { get; set; }

        public virtual bool IsPlaying { get; set; }

        /// <summary>Display data is its own display item.</summary>
        public virtual ItemDisplayData getDisplayItem()
        {
            return this;
        }

        public virtual GlobalPlayer.PlayableItem getPlayableItem()
        {
            return default;
        }

        public void setAttachedTabPlayingItem(GlobalPlayer.PlayableItem arg1)
        {
            AttachedTabPlayingItem = arg1;
        }
        public GlobalPlayer.PlayableItem AttachedTabPlayingItem { get; set; }

        public SolneTor.SourceType ItemSourceType { get; set; }

        public bool IsBroadcastItem { get; set; }

        public virtual bool isEditable { get; set; }

        public virtual bool isEditInDialogEnabled { get; set; }

        public virtual string headline { get; set; }

        public virtual bool IsMultiSelection { get; set; }
    }
}

namespace MOP
{
    /// <summary>One entry of a context menu that the business logic fills; it may hold nested entries.</summary>
    public partial class MenuItemViewModel
    {
        public MOP.MenuItems MenuItems { get; } = new MOP.MenuItems();

        public bool IsSeparator { get; set; }

        public bool IsVisible { get; set; }

        public bool IsEnabled { get; set; }

        public string Text { get; set; }
    }

    /// <summary>The nested entries of a menu entry.</summary>
    public partial class MenuItems : System.Collections.ObjectModel.ObservableCollection<MOP.MenuItemViewModel>
    {
    }

    /// <summary>A menu entry bound to one context menu action and its optional parameter.</summary>
    public partial class MoContextMenuItemViewModel : MOP.MenuItemViewModel
    {
        public MOP.EContextMenuItem MenuItemAction { get; set; }

        public int? MenuItemIntParam { get; set; }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    /// <summary>The top-level entries of a context menu, filled by getContextMenuItems.</summary>
    public partial class MenuItemListViewModel : System.Collections.ObjectModel.ObservableCollection<MOP.MenuItemViewModel>
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class PropertyWatcher<T>
    {
        private readonly BelsaTra.RSControls.CommandMenuFramework.CommandMenu owner;
        private readonly System.Collections.Generic.List<T> items = new System.Collections.Generic.List<T>();
        private readonly System.Action onChanged;

        public PropertyWatcher(BelsaTra.RSControls.CommandMenuFramework.CommandMenu owner, System.Collections.Generic.List<T> items, System.Action onChanged)
        {
            this.owner = owner;
            this.items = items ?? this.items;
            this.onChanged = onChanged;
        }

        public PropertyWatcher(BelsaTra.RSControls.CommandMenuFramework.CommandMenu owner, System.Collections.Generic.List<T> items)
            : this(owner, items, null)
        {
        }

    }
}

namespace MOP
{
    public partial class UVItemViewModel
    {
        public bool IsPlayable { get; set; }
    }

    public partial class MiniPlayerBaseItem
    {
        public bool IsEditItemMode { get; set; }
    }
}

namespace SearchMusic
{
    /// <summary>What the search tab shows and plays: a track, a group (album, artist) or a result.</summary>
    public partial class SearchMusicItemBase : GlobalPlayer.PlayableItem
    {
    }

    public partial class SearchMusicDataModel
    {
        public BelsaTra.Utils.RecordChoiceType RecordChoice { get; set; }

        public bool IsMusicTracks { get; set; }

        public bool IsRecordingAllowed { get; set; }

        /// <summary>The given items with the tracks and results that stand for them.</summary>
        public System.Collections.Generic.List<object> BuildListForTracksAndSearchResults(System.Collections.Generic.List<object> items)
        {
            return items;
        }
    }

    public partial class SearchMusicBusinessLogic
    {
        public void linkSearchResultsToPlayer(System.Collections.Generic.List<SearchMusic.SearchResultData> results)
        {
        }

        public void Record(System.Collections.Generic.List<SearchMusic.SearchResultData> results)
        {
        }

        public void RecordAsAudio(System.Collections.Generic.List<SearchMusic.SearchResultData> results)
        {
        }

        public void RecordVideoInSpecificFormat(System.Collections.Generic.List<SearchMusic.SearchResultData> results, TormeraComponents.AlternativeQualityFormat format)
        {
        }

        public void StopRecord(System.Collections.Generic.List<SearchMusic.SearchResultData> results)
        {
        }

        /// <summary>The plug-in's quality choices for a result, as JSON; null while no plug-in answers.</summary>
        public string retrieveQualityChoosingDataFromPlugin(SearchMusic.SearchResultData result)
        {
            return null;
        }
    }

    public partial class TabMusicNormalView
    {
        public void onTabViewButtonClicked(ManagedInterfaces.TormeraTabViews view)
        {
        }
    }
}

namespace TormeraComponents.Utils
{
    public partial class DelayHelper
    {
        /// <summary>Runs the action once, on a worker thread, after the given number of milliseconds.</summary>
        public static void Delay(double milliseconds, System.Action action)
        {
            System.Threading.Tasks.Task.Delay(System.TimeSpan.FromMilliseconds(milliseconds)).ContinueWith(_ => action());
        }
    }
}

namespace TormeraCapture.Audio.ViewModel.AudioRecording
{
    /// <summary>The library's audio recording operation, under the namespace the recording window names.</summary>
    public partial class AudioRecordingOperation : BelsaTra.Utils.AudioRecordingOperation
    {
    }

    /// <summary>The library's audio recording controller, under the namespace the recording window names.</summary>
    public partial class AudioRecordingController : global::AudioRecordingController
    {
    }
}

namespace Capture
{
    public partial class LinkDescription
    {
        public bool IsPlaylistItem { get; set; }

        public string PlaylistTitle { get; set; }

        public string PlaylistThumbnailUrl { get; set; }
    }
}

namespace TormeraComponents
{
    using TormeraComponents.Favorites;

    public partial class BreadcrumbItem
    {
        public string LogoUrl { get; set; }

        public FavoriteListItem FavListItem { get; set; }

        public bool IsClickable { get; set; }

        public bool IsLastItem { get; set; }
    }
}

namespace Podcast
{
    using TormeraComponents;

    /// <summary>A podcast is one of the podcast tab's GUI items.</summary>
    public partial class PodcastItem : PodcastGUIItemBase
    {
    }
}

namespace TormeraComponents.TormeraServerAPI
{
    /// <summary>The library's wishlist server calls, under the namespace the wishlists menu names.</summary>
    public partial class WishlistAPI : global::TormeraServerAPI.WishlistAPI
    {
    }
}

