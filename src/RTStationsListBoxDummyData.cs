/*
 * Supplies fixed sample objects for the XAML designer. One collection holds eight mixed entries:
 * two station items, two label items and four podcast items in different favorite, subscription,
 * video and episode states. A wrapper exposes a copy of that collection together with an empty
 * breadcrumb list. A radio model returns constants from every property, and its setters discard
 * their values. A podcast item is filled with sample text. Nothing here reads config or calls
 * services.
 */
using System.Collections.Generic;
using System.Linq;

using TormeraComponents.AutoRipContext;
using BelsaTra.Utils;
using System.Collections.ObjectModel;

namespace CytaRo
{
    /*
     * here's dummy data that can be displayed in the designer
     */

    public class RTStationsListBoxDummyData : ObservableCollection<object>
    {
        public RTStationsListBoxDummyData()
        {
            // The two station items differ only in IsDownloading and IsListening, so both visual
            // states appear.
            RTListServerItem stationItem = new RTListServerItem();
            stationItem.ArtistName = "u2";
            stationItem.TitleName = "the one";
            stationItem.IsDownloading = true;
            stationItem.IsListening = true;
            // Name is set to the class name, RTListServerItem. stationItem2 takes the same name
            // from stationItem's type.
            stationItem.Name = stationItem.GetType().Name;

            RTListServerItem stationItem2 = new RTListServerItem();
            stationItem2.ArtistName = "u2";
            stationItem2.TitleName = "the one";
            stationItem2.IsDownloading = false;
            stationItem2.IsListening = false;
            stationItem2.Name = stationItem.GetType().Name;

            RTListLabelItem labelItem = new RTListLabelItem();
            labelItem.Name = "Unknown";

            RTListLabelItem labelMadonna = new RTListLabelItem();
            labelMadonna.Name = "Madonna";

            this.Add(stationItem);
            this.Add(stationItem2);
            this.Add(labelItem);
            this.Add(labelMadonna);
            // Podcast when not podcasts available
            this.Add( new DummyPodcastItem( false, false, false, true ) );
            // Podcast when podcast is a not subscribed favorite
            this.Add( new DummyPodcastItem( false, true, false, false ) );
            // Podcast when podcast is a subscribed favorite
            this.Add( new DummyPodcastItem( false, true, true, true  ) ); 
            // Podcast when episode is displayed
            this.Add( new DummyPodcastItem( true, false, false, false ) );
        }
    }
    
    /*
     * stuff for designer
     */
    public class RTListDummyData
    {
        /// <summary>
        /// The ObservableCollection constructor copies the sample entries, so TheList holds its own
        /// collection instance.
        /// </summary>
        protected ObservableCollection<object> dummyList = new ObservableCollection<object>(new RTStationsListBoxDummyData());
        /// <summary>
        /// Nothing is ever added, so no breadcrumb entries appear at design time.
        /// </summary>
        protected List<RTListLabelItem> dummyHistoryToolbarItems = new List<RTListLabelItem>();

        public RTListDummyData()
        {
        }

        public List<RTListLabelItem> BreadcrumbItems
        {
            get { return dummyHistoryToolbarItems; }
        }

        public ObservableCollection<object> TheList
        {
            get { return dummyList; }
        }
    }

    /// <summary>
    /// Every getter returns a constant and every setter ignores its value. Bindings that write back
    /// therefore find a setter, but the designer keeps showing the same job and limit state.
    /// </summary>
    public class DummyRadioDataModel
    {
        public int JobProgress
        {
            get { return 42; }
            set { }
        }

        public bool IsJobActive
        {
            get { return true; }
        }

        public string JobText
        {
            get { return "Job (e.g. 50 tracks)"; }
        }

        public int RippingButtonState
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// LimitTypeIndex returns 0, which selects "Max Stations" from this array.
        /// </summary>
        private string[] limitTypesDisplayList = {"Max Stations", "Max bandwidth"};

        public string[] LimitTypesDisplayList
        {
            get { return limitTypesDisplayList; }
        }

        public int LimitTypeIndex
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// LimitValueIndex returns 2, which selects "5" from this array.
        /// </summary>
        private string[] limitValuesDisplayList = {"1", "3", "5", "15", "100", "no limit"};

        public string[] LimitValuesDisplayList
        {
            get { return limitValuesDisplayList; }
        }

        public int LimitValueIndex
        {
            get { return 2; }
            set { }
        }
    }

    public class DummyPodcastItem : Podcast.PodcastItem
    {
        /// <summary>
        /// The arguments are, in order, isEpisode, isFavorite, isSubscribed and isVideo. The sample
        /// list uses them for one episode case and three podcast cases. The base call gets null, an
        /// empty string and an unknown location.
        /// </summary>
        public DummyPodcastItem( bool isEpisode, bool isFavorite, bool isSubscribed, bool isVideo ) :
            base( null, isEpisode, string.Empty, TormeraComponents.PodcastItemLocation.eUnknown)
        {
            this.IsFavorite = isFavorite;
            this.IsSubscribed = isSubscribed;
            this.IsVideo = isVideo;
            // The sample podcast and episode are built only to be handed together to
            // updateFromServer, with null as its third argument.
            jData.broadcast.podcast.Podcast dummyPodcast = new jData.broadcast.podcast.Podcast();
            dummyPodcast.author = "NPR";
            dummyPodcast.language = "de";
            dummyPodcast.podcastName = "NPR Programs: Fresh Air Podcast";
            dummyPodcast.podcastDescription = "DESCRIPTION NPR Programs: here should be the podcast description";
            jData.broadcast.podcast.PodcastEpisode episode = new jData.broadcast.podcast.PodcastEpisode();
            episode.episodeName = "EPISODE NAME";
            episode.episodeDescription = "Fresh Air from WHYY, the Peabody Award-winning weekday magazine of contemporary arts and issues, is one of public radio's most popular programs. Hosted by Terry Gross, the show features intimate conversations with today's biggest luminaries.";
            updateFromServer( dummyPodcast, episode, null);

        }
    }
}
