// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.Favorites
{
    public partial class ColorsCollection
    {
        public static TormeraComponents.Favorites.ColorsCollection Instance { get; set; } = new TormeraComponents.Favorites.ColorsCollection();

        /// <summary>The library's colour slots of the favourites lists, one kept host each; the skin that gave them their brushes is absent.</summary>
        private readonly System.Collections.Generic.Dictionary<int, BelsaTra.RSControls.ColorsHost> colors = System.Linq.Enumerable.ToDictionary(System.Linq.Enumerable.Range(0, 8), i => i, i => new BelsaTra.RSControls.ColorsHost());

        public int Count => colors.Count;

        /// <summary>The colours of a favourite list's colour index (empty colours for an index that has none).</summary>
        public BelsaTra.RSControls.ColorsHost this[int colorIndex]
        {
            get { return colors.TryGetValue(colorIndex, out var host) ? host : new BelsaTra.RSControls.ColorsHost(); }
        }


        public System.Collections.Generic.List<BelsaTra.RSControls.ColorsHost> Styles { get; } = new System.Collections.Generic.List<BelsaTra.RSControls.ColorsHost>();

    }

    public partial class FavoritesAPI
    {

        public static void unfavorTvPrograms(string uid)
        {
        }

        public static void unfavorPodcasts(string uid)
        {
        }

        public static void setTvProgramsFavState(bool arg1, string uid)
        {
        }
        public static void setPodcastsFavState(bool arg1, string uid)
        {
        }
    }

    public partial class FavoritesBusinessLogic
    {

        public System.Threading.Tasks.Task RemoveAsync(FavoriteListItem currentFavoriteListItem, string[] uids)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task AddAsync(FavoriteListItem favlist, string[] uids)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>Makes the list the active one (the current style).</summary>
        public System.Threading.Tasks.Task SetFavoriteAsync(FavoriteListItem favList)
        {
            SetFavorite(favList);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task RefreshFavoritesAsync(FavoriteListItem favList, bool fillLists)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task RenameAsync(FavoriteListItem arg1, string arg2)
        {
            arg1.Name = arg2;
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public TormeraComponents.Favorites.FavoritesDataModel DataModel => FavoritesDataModel.Instance;

        /// <summary>The new favourites list is kept among the user's lists, with the name and colour it is given and a uid of its own.</summary>
        public System.Threading.Tasks.Task NewAsync(string newName, int colorIndex)
        {
            DataModel.AllFavLists.Add(new FavoriteListItem { Uid = System.Guid.NewGuid().ToString(), Name = newName, ColorIndex = colorIndex });
            return System.Threading.Tasks.Task.CompletedTask;
        }
        public static TormeraComponents.Favorites.FavoritesBusinessLogic Instance { get; set; } = new TormeraComponents.Favorites.FavoritesBusinessLogic();

        public System.Threading.Tasks.Task DeleteAsync(FavoriteListItem item)
        {
            DataModel.AllFavLists.Remove(item);
            if (DataModel.ActiveList == item) DataModel.ActiveList = null;
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public bool isTvOrPodcastFavored(bool isPodcast, string favUID, out bool podcastSubscribed)
        {
            podcastSubscribed = default;
            return default;
        }

        /// <summary>An active list stays so until another list is made active or it is deleted (the editor hands none while its selection is empty).</summary>
        public void SetFavorite(FavoriteListItem favlistItem)
        {
            if (favlistItem != null) DataModel.ActiveList = favlistItem;
        }

        public System.Threading.Tasks.Task RemoveFromAllAsync(FavoriteListItem activeList, string[] uids)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task RemoveFromOtherAsync(FavoriteListItem activeList, string[] uids)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task SetColorAsync(FavoriteListItem currentFavoriteListItem, int colorIndex)
        {
            currentFavoriteListItem.ColorIndex = colorIndex;
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }



}
