// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Podcast
{
    public partial class AllSubscribedPodcasts
    {
        public static Podcast.AllSubscribedPodcasts Instance { get; set; } = new Podcast.AllSubscribedPodcasts();

        public void onPauseAutoUpdateToggled()
        {
        }
    }

    public partial class EpisodeDetailItem
    {
    }

    public partial class PodcastBusinessLogic
    {

        public void unSubscribeItems(System.Collections.Generic.List<Podcast.PodcastItem> arg1, bool arg2)
        {
        }

        public void subscribeItems(System.Collections.Generic.List<Podcast.PodcastItem> arg1)
        {
        }

        public void setFavorState(System.Collections.Generic.IEnumerable<Podcast.PodcastItem> arg1, bool arg2)
        {
        }

        public void stopItems(System.Collections.Generic.List<TormeraComponents.PodcastGUIItemBase> itemList)
        {
        }

        public void recordItems(System.Collections.Generic.List<TormeraComponents.PodcastGUIItemBase> itemList, bool convertToMp3)
        {
        }

        public static bool isPodcastItem(object item)
        {
            return default;
        }

        public void onInternetReconnected()
        {
        }

        public void initializePodcasts()
        {
        }

        public void doServerRequest(ServerRequestType requestType, object parameter)
        {
        }

        public Podcast.CommonConfigInfo CommonConfig { get; set; } = new Podcast.CommonConfigInfo();

        public Podcast.Config Config { get; set; } = new Podcast.Config();

        public void StopAutoUpdate()
        {
        }

        public void ContinueAutoUpdate()
        {
        }

        public void CancelSubscribedPodcastsRecording()
        {
        }

        public void NavigateBack()
        {
        }

        public void toggleSubscribeDetailView()
        {
        }

        public void setPlaylist(GlobalPlayer.PlayList podcastsPlayList)
        {
        }

        public void navigateHome()
        {
        }

        public void pinUnpinCurrentViewOrLabel(object arg1, bool setPin)
        {
        }

        public void UpdateLanguageFilter()
        {
        }

        public Podcast.DataModelInfo10 DataModel { get; set; } = new Podcast.DataModelInfo10();

        public void setTabView(BelsaTra.RSControls.UserControlEx arg1)
        {
        }
        public static Podcast.PodcastBusinessLogic Instance { get; set; }

        /// <summary>The kernel's one podcast business logic is the Instance.</summary>
        public PodcastBusinessLogic()
        {
            Instance = this;
        }

        public void setListBox(object listBoxPodcasts)
        {
        }

        public void doPodcastServerRequest(ServerRequestType eGenreList, object arg2, object arg3)
        {
        }

        public void initListBox(object listBoxPodcasts, GlobalPlayer.PlayList podcastsPlayList)
        {
        }
    }

    public partial class PodcastDataModel
    {
    }

    public partial class PodcastItem
    {

        public bool IsSearchResult { get; set; }

        public bool IsSubscribed { get; set; }
        public bool IsFavorite { get; set; }

        public void updateFromServer(object dummyPodcast, object episode, object arg3)
        {
        }

        public PodcastItem(object arg1, bool isEpisode, string empty, object eUnknown)
        {
        }

        public PodcastItem()
        {
        }
    }

    public partial class PodcastLanguageFilter
    {

        public Podcast.DialogResultInfo2 DialogResult { get; set; } = new Podcast.DialogResultInfo2();
        public bool? ShowDialog()
        {
            return default;
        }

        public object SecondaryLanguage { get; set; }

        public object IsSecondaryLanguageActive { get; set; }

        public object PrimaryLanguage { get; set; }
    }

    public partial class CommonConfigInfo
    {
        public bool getShowPinCategoriesWarningMessage()
        {
            return default;
        }

        public void setShowPinCategoriesWarningMessage(object arg1)
        {
        }
    }

    public partial class Config
    {

        public object SecondaryLanguage { get; set; }

        public object IsSecondaryLanguageActive { get; set; }
        public object PrimaryLanguage { get; set; }
    }

    public partial class DialogResultInfo2
    {

        public bool Value { get; set; }
        public bool HasValue { get; set; }
    }


    public partial class DataModelInfo10 : BelsaTra.Utils.BroadcastViewDataModel
    {

        public Podcast.PodcastDetailView_Podcast PodcastDetailView_Podcast { get; set; }

        public BelsaTra.Utils.PinnedButtonStates PinnedButtonState { get; set; }

        public bool IsTwoColumnsViewOn { get; set; }

        public bool IsPodcastDetailView { get; set; }

        public BelsaTra.Utils.EpisodesOrderDirectionType EpisodesOrderDirection { get; set; }
        public BelsaTra.Utils.ItemsOrderType CurrentItemOrderType { get; set; }
    }


    public partial class PodcastDetailView_Podcast
    {
        public string PodcastUID { get; set; }
    }







}
