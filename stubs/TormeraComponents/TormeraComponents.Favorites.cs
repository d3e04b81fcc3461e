// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents.Favorites
{
    /// <summary>The favourites lists (styles) of the user; the library fills them from its store.</summary>
    public partial class FavoritesDataModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public static TormeraComponents.Favorites.FavoritesDataModel Instance { get; set; } = new FavoritesDataModel();

        public event System.EventHandler DataChanged;

        public event System.ComponentModel.PropertyChangedEventHandler ActiveListPropertyChanged;

        public System.Collections.ObjectModel.ObservableCollection<FavoriteListItem> AllFavLists { get; } = new System.Collections.ObjectModel.ObservableCollection<FavoriteListItem>();

        private FavoriteListItem activeList;
        /// <summary>The list of the current style: the one made active is marked so, and its change is told to bindings and to ActiveListPropertyChanged.</summary>
        public FavoriteListItem ActiveList
        {
            get { return activeList; }
            set
            {
                if (activeList != null) activeList.IsActive = false;
                activeList = value;
                if (activeList != null) activeList.IsActive = true;
                var args = new System.ComponentModel.PropertyChangedEventArgs(nameof(ActiveList));
                PropertyChanged?.Invoke(this, args);
                ActiveListPropertyChanged?.Invoke(this, args);
            }
        }

        public FavoriteListItem LastList { get; set; }

        /// <summary>The list with this uid, or null.</summary>
        public FavoriteListItem this[string uid]
        {
            get
            {
                foreach (var list in AllFavLists)
                    if (string.Equals(list.Uid, uid, System.StringComparison.OrdinalIgnoreCase))
                        return list;
                return null;
            }
        }
    }

    /// <summary>One favourites list: its name, colour and the favoured items.</summary>
    public partial class FavoriteListItem : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string Uid { get; set; }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Name))); }
        }

        public bool IsActive { get; set; }

        private int colorIndex;
        public int ColorIndex
        {
            get { return colorIndex; }
            set { colorIndex = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(ColorIndex))); }
        }

        public FavoriteItems Favorites { get; } = new FavoriteItems();
    }

    /// <summary>The favoured artists and streams of one list.</summary>
    public partial class FavoriteItems
    {
        public System.Collections.ObjectModel.ObservableCollection<BelsaTra.RSControls.CommandMenuFramework.IFavoriteItem> Artists { get; } = new System.Collections.ObjectModel.ObservableCollection<BelsaTra.RSControls.CommandMenuFramework.IFavoriteItem>();

        public System.Collections.ObjectModel.ObservableCollection<BelsaTra.RSControls.CommandMenuFramework.IFavoriteItem> Streams { get; } = new System.Collections.ObjectModel.ObservableCollection<BelsaTra.RSControls.CommandMenuFramework.IFavoriteItem>();

        public System.Collections.Generic.HashSet<string> Uids { get; } = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

        public bool IsFavorite(string uid)
        {
            return uid != null && Uids.Contains(uid);
        }

        /// <summary>The uids of this list that stand for the given uid (the uid itself when favoured).</summary>
        public System.Collections.Generic.IEnumerable<string> GetValidUids(string uid)
        {
            if (IsFavorite(uid))
                yield return uid;
        }
    }
}
