// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MusicTelevision
{
    public partial class MusicTelevisionBusinessLogic
    {

        public void RemoveFavs(System.Collections.Generic.IEnumerable<MusicTelevision.TelevisionChannel> arg1)
        {
        }

        public void AddFavs(System.Collections.Generic.IEnumerable<MusicTelevision.TelevisionChannel> arg1)
        {
        }

        public MusicTelevision.DataModelInfo12 DataModel { get; set; } = new MusicTelevision.DataModelInfo12();

        public void CancelChannelTest()
        {
        }

        public event System.EventHandler OnTestFinished;
    }

    public partial class MusicTelevisionDataModel
    {
        public static System.Collections.Generic.Dictionary<string, string> Genres_Dictionary { get; set; }
    }

    public partial class MusicTelevisionGlobals
    {
        public static MusicTelevision.MusicTelevisionGlobals Instance { get; set; } = new MusicTelevision.MusicTelevisionGlobals();

        public MusicTelevision.CountryDictionary CountryDictionary { get; set; } = new MusicTelevision.CountryDictionary();
    }

    public partial class TelevisionChannel
    {
    }

    public partial class TelevisionGenericItem
    {
    }

    public partial class CountryDictionary
    {
    }

    public partial class DataModelInfo12
    {
        public System.Collections.ObjectModel.ObservableCollection<MusicTelevision.TelevisionGenericItem> AllChannels { get; set; } = new System.Collections.ObjectModel.ObservableCollection<MusicTelevision.TelevisionGenericItem>();

        public System.Collections.ObjectModel.ObservableCollection<MusicTelevision.TelevisionGenericItem> FavoriteChannels { get; set; } = new System.Collections.ObjectModel.ObservableCollection<MusicTelevision.TelevisionGenericItem>();
    }

}
