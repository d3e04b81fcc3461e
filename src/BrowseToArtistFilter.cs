/*
 * Filters and comparers for command-menu items that share an artist, or an artist and title,
 * ignoring case. SameArtistFilter and SameTrackFilter build equality and hashing on the abstract
 * GetArtist and GetTitle. The BrowseTo filters add a PassSingleItem check that reads the main
 * selection from the command menu's data model. The SearchMusicItemBase versions first swap a
 * SearchResultData for the track data the data model finds, so equality, hashing and the
 * single-item check all see the same object.
 */
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls.CommandMenuFramework;
using SearchMusic;
using System;

namespace CytaRo
{
    public abstract class SameArtistFilter<T> : SimilarItemsFilter<T>
    {
        protected abstract string GetArtist(T item);

        /// <summary>
        /// Case is ignored, so "ABBA" and "abba" are the same artist, and two null artists are also
        /// equal.
        /// </summary>
        public override bool Equals(T x, T y) => string.Equals(GetArtist(x), GetArtist(y), StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// A null artist hashes as the empty string, and the case-insensitive hash keeps hashing in
        /// step with Equals.
        /// </summary>
        public override int GetHashCode(T obj) => StringComparer.OrdinalIgnoreCase.GetHashCode(GetArtist(obj) ?? string.Empty);
    }

    public abstract class BrowseToArtistFilter<T> : SameArtistFilter<T>, ICommandMenuHost
    {
        public CommandMenuMusicBase CommandMenu
        {
            get;
            set;
        }

        public SearchMusicDataModel DataModel => CommandMenu?.BusinessLogic.DataModel;

        protected override bool PassSingleItem(T item)
        {
            var artistId = (DataModel?.MainItemSelection as ArtistProposal);
            var artist = GetArtist(item);
            // The item needs an artist and fails only when the selection is an ArtistProposal with
            // the same name, ignoring case. With "Queen" selected, an item by "queen" fails. A
            // null menu or data model, or a selection of another type, leaves only the null-artist
            // check.
            return artist != null && (artistId == null || !string.Equals(artistId.ArtistName, artist, StringComparison.OrdinalIgnoreCase));
        }
    }

    public abstract class SameTrackFilter<T> : SameArtistFilter<T>
    {
        protected abstract string GetTitle(T item);

        public override bool Equals(T x, T y)
        {
            var result = base.Equals(x, y);
            // Titles are compared only when the artists already match, so a different artist
            // returns false at once.
            if (!result)
                return result;

            return string.Equals(GetTitle(x), GetTitle(y), StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode(T obj)
        {
            // Combines the artist hash with the title hash, both ignoring case, so equal items
            // get equal hashes.
            return base.GetHashCode(obj) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(GetTitle(obj) ?? string.Empty);
        }
    }

    public abstract class BrowseToTrackFilter<T> : SameTrackFilter<T>, ICommandMenuHost
    {
        public CommandMenuMusicBase CommandMenu
        {
            get;
            set;
        }

        public SearchMusicDataModel DataModel => CommandMenu?.BusinessLogic.DataModel;

        protected override bool PassSingleItem(T item)
        {
            var trackId = (DataModel?.MainItemSelection as ArtistTrackProposal);
            var artist = GetArtist(item);
            var title = GetTitle(item);
            // Artist and title must both be present. The item fails only when the selection is an
            // ArtistTrackProposal that matches both, so the same title by another artist still
            // passes.
            return artist != null && title != null && (trackId == null || !string.Equals(trackId.ArtistName, artist, StringComparison.OrdinalIgnoreCase) || !string.Equals(trackId.TrackTitle, title, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class BrowseToArtistFilter : BrowseToArtistFilter<SearchMusicItemBase>
    {
        protected override string GetArtist(SearchMusicItemBase item) => item?.Artist;
    }

    public class BrowseToTrackFilter : BrowseToTrackFilter<SearchMusicItemBase>
    {
        protected override string GetArtist(SearchMusicItemBase item) => item?.Artist;
        protected override string GetTitle(SearchMusicItemBase item) => item?.Title;

        public override bool Equals(SearchMusicItemBase x, SearchMusicItemBase y)
        {
            // Both sides are swapped before comparing, as GetHashCode also does, so items that
            // compare equal still hash alike.
            ReplaceSearchResultWithParentGroup(DataModel, ref x);
            ReplaceSearchResultWithParentGroup(DataModel, ref y);
            return base.Equals(x, y);
        }

        public override int GetHashCode(SearchMusicItemBase obj)
        {
            ReplaceSearchResultWithParentGroup(DataModel, ref obj);
            return base.GetHashCode(obj);
        }

        protected override bool PassSingleItem(SearchMusicItemBase item)
        {
            ReplaceSearchResultWithParentGroup(DataModel, ref item);
            return base.PassSingleItem(item);
        }

        public static void ReplaceSearchResultWithParentGroup(SearchMusicDataModel dataModel, ref SearchMusicItemBase item)
        {
            // When the data model finds no track data, the item itself is kept, and items of other
            // types pass through unchanged.
            if (item is SearchResultData)
                item = dataModel.FindSearchTrackData(item as SearchResultData) ?? item;
        }
    }

    public class SearchForSameTrackFilter : BrowseToTrackFilter
    {
        protected override bool PassSingleItem(SearchMusicItemBase item)
        {
            // With no data model, or off the search tab, every item passes; on the search tab the
            // base checks decide.
            return base.PassSingleItem(item) || !(DataModel?.IsSearchTabSelected ?? false);
        }
    }
}
