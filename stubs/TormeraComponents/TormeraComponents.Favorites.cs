// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents.Favorites
{
    public partial class FavoritesDataModel
    {
        public static TormeraComponents.Favorites.FavoritesDataModel Instance { get; set; }

        public event System.EventHandler DataChanged;

        public object this[string uid]
        {
            get { return default; }
            set { }
        }

        public object LastList { get; set; }

        public System.Collections.Generic.IEnumerable<object> AllFavLists { get; set; }

        public event System.EventHandler ActiveListPropertyChanged;

        public TormeraComponents.Favorites.ActiveList ActiveList { get; set; }
    }

    public partial class ActiveList
    {
        public TormeraComponents.Favorites.FavoritesInfo2 Favorites { get; set; }

        public object ColorIndex { get; set; }
    }


    public partial class FavoritesInfo2
    {
        public TormeraComponents.Favorites.ArtistsInfo6 Artists { get; set; }

        public object Streams { get; set; }
    }


    public partial class ArtistsInfo6
    {
    }

}
