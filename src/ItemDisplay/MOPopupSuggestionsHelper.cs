/*
 * Fills a suggestion combo box's proposal list for one edited property, choosing the source of
 * proposals by column type: artists, albums, genres, or a caller-supplied list of strings.
 * UpdateProposals clears the box's shared suggestionProposalsList and hands it to one builder, and
 * each builder appends labels and items in place. When several edited items hold different values,
 * those values are collected into a set, and each builder lists them first under their own label
 * or before a separator. Artist and album builders await server lookups on a background task,
 * showing a temporary searching label while they wait. When a filter is given, UpdateProposals
 * then removes top-level proposals whose text does not start with it.
 */
using TormeraComponents;
using TormeraComponents.TormeraServerAPI;
using TormeraComponents.MM;
using CytaRo.MediaManager;
using jData.media;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;


namespace CytaRo.ItemDisplay
{
    public class MOPopupSuggestionsHelper
    {
        /// <summary>
        /// Entry point for a property's suggestions; artist is only read for albums, to limit album
        /// proposals to that artist's albums.
        /// </summary>
        public static async Task UpdateProposals(MoColumns propertyType, SuggestionsComboBox source, string filter, ManagedInterfaces.EditableItems.IEditableProperty editableProperty, IEnumerable<string> sourceList, ManagedInterfaces.EditableItems.IEditableProperty artist = null)
        {
          var outputList = source.suggestionProposalsList;
          // The list is reused across calls, so earlier proposals must be cleared before any
          // builder appends.
          outputList.Clear();

          HashSet<string> multiValueList = null;

          // The set is built only when more than one item value exists; a single value leaves it
          // null, and builders then treat nothing as already used. Duplicate values collapse into
          // one entry.
          if (editableProperty is IMultiEditableProperty ml && ml.MultiItemValues.Count() > 1)
          {
            multiValueList = ml.MultiItemValues.Select(o => o?.ToString()).ToHashSet();
          }

          switch (propertyType)
          {
            case MoColumns.Album:
              await GetAlbumProposals(filter, artist, source, multiValueList);
              break;
            case MoColumns.AlbumArtist:
            case MoColumns.ArtistsNames:
              await GetArtistProposals(filter, source, multiValueList);
              break;
            case MoColumns.Genre:
              GetGenreProposals(filter, source, multiValueList);
              break;
            default:
              GetTextProposals(sourceList, source, multiValueList);
              break;
          }

          // This count is taken before the filter pass below, so it includes items that the filter
          // then removes.
          source.suggestionsPopupTextBox.HasItems = outputList.Count > 0;

          if (string.IsNullOrEmpty(filter)) //build full list of proposals if there is no filter then filter it
          {
            return;
          }

          // Only top-level proposal items with a string header are tested, so labels, separators
          // and non-string headers stay. With filter "ro", "Rock" stays and "Pop" is removed,
          // ignoring case.
          var toBeRemoved = outputList.OfType<SearchProposalDropdownMenuItem>().Where(mi => (mi.Header as string)?.StartsWith(filter, StringComparison.CurrentCultureIgnoreCase) == false).ToList();

          outputList.RemoveRange(toBeRemoved);
        }

        /// <summary>
        /// An empty or null filter accepts every value, including null; with a real filter a null
        /// value is rejected.
        /// </summary>
        private static bool PassesFilter(string value, string filter)
        {
          if (string.IsNullOrEmpty(filter))
          {
            return true;
          }

          return value?.StartsWith(filter, StringComparison.CurrentCultureIgnoreCase) ?? false;
        }

        private static async Task GetArtistProposals(string filter, SuggestionsComboBox source, HashSet<string> multiValueList)
        {
          var outputList = source.suggestionProposalsList;
          var selectAction = new Action<string>(source.OnMenuItemClicked);
          // Artists with empty names are dropped up front, so every later match and menu item has
          // a name.
          var remoteArtists = MMHolder.DataProvider.Artists.Where(a => !string.IsNullOrEmpty(a.Name)).ToList();

          // Values already held by the edited items come first, but only those that exist as
          // artists in the data provider and only if at least one of them passes the filter.
          if (multiValueList != null && multiValueList.Any(mv => PassesFilter(mv, filter)))
          {
            CommandMenuTracks.AddLabel(outputList, GUIUtils.GetStringResource("MultiEditableDataControl_Popup_InternalArtists"));
            CommandMenuTracks.BuildLocalArtistItems(outputList, remoteArtists.Where(a => multiValueList.Contains(a.Name)).ToList(), selectAction);
          }

          // With fewer than two typed characters no further matches are built and the server is
          // not queried, so only the already-used artists are shown.
          if (filter == null || filter.Length < 2)
          {
            return; //return as this whole function is for the keyboard input mode!
          }

          // The remaining local artists exclude names already shown above, so no artist appears
          // twice.
          var otherArtistsFromMO = remoteArtists.Where(a => multiValueList == null || !multiValueList.Contains(a.Name)).Where(a => PassesFilter(a.Name, filter)).ToList();

          CommandMenuTracks.AddLabel(outputList, GUIUtils.GetStringResource("MovieAutotaggingDialog_TagsList_Searching"));

          // The server search is capped at 20 results and runs off the calling thread; the
          // searching label is visible until it returns.
          var reply = await Task.Run(() =>
          {
            return ArtistBrowserAPI.getArtistsByNameData(filter, 20, null, false);
          });

          CommandMenuTracks.RemoveLabel(outputList, GUIUtils.GetStringResource("MovieAutotaggingDialog_TagsList_Searching"));

          // The "other artists" heading is added only when something is already listed above it
          // and at least one local or server artist matches.
          if (outputList.Count > 0)
          {
            if (otherArtistsFromMO.Any(am => PassesFilter(am.Name, filter)) || (reply?.data?.Any(d => PassesFilter(d.artist, filter)) ?? false))
            {
              CommandMenuTracks.AddLabel(outputList, GUIUtils.GetStringResource("MultiEditableDataControl_Popup_OtherArtists"));
            }
          }

          CommandMenuTracks.BuildLocalArtistItems(outputList, otherArtistsFromMO, selectAction);

          if (reply != null)
          {
            CommandMenuTracks.BuildServerArtistItems(outputList, reply.data, selectAction);
          }
        }

        private static async Task GetAlbumProposals(string filter, ManagedInterfaces.EditableItems.IEditableProperty artist, SuggestionsComboBox source, HashSet<string> multiValueList)
        {
          // Without an artist property no album proposals are built at all.
          if (artist == null) //Albums without artist specified
          {
            return;
          }

          var outputList = source.suggestionProposalsList;
          var selectAction = new Action<string>(source.OnMenuItemClicked);

          var multiArtists = artist as IMultiEditableProperty;

          if (multiValueList?.Any(mv => PassesFilter(mv, filter)) == true)
          {
            CommandMenuTracks.AddLabel(outputList, GUIUtils.GetStringResource("MultiEditableDataControl_Popup_InternalAlbums"));

            List<AlbumVm> matchingLocalAlbums = null;

            // A non-null Value means a single artist; otherwise the album's artist name must equal
            // any of the multiple artist values.
            if (artist.Value != null) //if artist is not multi-artist
            {
              matchingLocalAlbums = MMHolder.DataProvider.Albums.Where(a => a.Artist != null && multiValueList.Contains(a.Name) && a.Artist.Name == artist.Value.ToString()).ToList();
            }
            else if (multiArtists != null)
            {
              matchingLocalAlbums = MMHolder.DataProvider.Albums.Where(a => a.Artist != null && multiValueList.Contains(a.Name) && multiArtists.MultiItemValues.OfType<string>().Any(ma => ma == a.Artist.Name)).ToList();
            }

            CommandMenuTracks.BuildLocalAlbumItems(outputList, matchingLocalAlbums, selectAction);
          }

          // When more than one artist is being edited, only the already-used albums built above
          // are offered.
          if (multiArtists != null && multiArtists.MultiItemValues.Count() > 1)
          {
            return; //Not supported yet
          }

          var artistName = artist.Value?.ToString();

          // Albums without a name are skipped; a null album collection yields an empty list
          // instead of failing.
          var localAlbums = MMHolder.DataProvider.Albums?.Where(a => a?.Artist?.Name == artistName).Where(a => !string.IsNullOrEmpty(a?.Name)) ?? new List<AlbumVm>();
          // Albums already shown from the used values are excluded so they are not repeated.
          var otherLocalAlbums = localAlbums.Where(a => PassesFilter(a.Name, filter) && multiValueList?.Contains(a.Name) != true).ToList();
          var artistVm = MMHolder.DataProvider.Artists?.FirstOrDefault(a => a.Name == artistName);

          List<jData.media.Album> otherArtistAlbums = null;

          // Server albums are fetched only when the artist exists locally, because its entity Uid
          // is the lookup key.
          if (artistVm != null)
          {
            CommandMenuTracks.AddLabel(outputList, GUIUtils.GetStringResource("MovieAutotaggingDialog_TagsList_Searching"));
            otherArtistAlbums = await Task.Run(() => ArtistBrowserAPI.getAlbumsOfArtist(artistVm.Entity.Uid, null)?.data);
            CommandMenuTracks.RemoveLabel(outputList, GUIUtils.GetStringResource("MovieAutotaggingDialog_TagsList_Searching"));
          }

          // A null server result becomes an empty list, so the count check below works either way.
          otherArtistAlbums = otherArtistAlbums?.Where(sa => PassesFilter(sa.name, filter)).ToList() ?? new List<jData.media.Album>();

          if (outputList.Count > 0 && (otherLocalAlbums.Count + otherArtistAlbums.Count) > 0)
          {
            CommandMenuTracks.AddLabel(outputList, GUIUtils.GetStringResource("MultiEditableDataControl_Popup_OtherAlbums"));
          }

          CommandMenuTracks.BuildLocalAlbumItems(outputList, otherLocalAlbums, selectAction);
          CommandMenuTracks.BuildServerAlbumItems(outputList, otherArtistAlbums, selectAction);
        }

        private static void GetGenreProposals(string filter, SuggestionsComboBox source, HashSet<string> multiValueList)
        {
          var outputList = source.suggestionProposalsList;
          var selectAction = new Action<string>(source.OnMenuItemClicked);

          // Genre names matching the filter; with an empty filter all local genres pass.
          var localGenres = MMHolder.DataProvider.Genres.Select(g => g.Name).Where(g => string.IsNullOrEmpty(filter) || PassesFilter(g, filter)).ToList();
          var matchingLocalGenres = localGenres.Where(g => multiValueList?.Contains(g) ?? false).ToList();

          // Used genres get their own section, followed by a heading for the rest, only when at
          // least one of them is present.
          if (matchingLocalGenres.Any(g => PassesFilter(g, filter)))
          {
            CommandMenuTracks.AddLabel(outputList, GUIUtils.GetStringResource("MultiEditableDataControl_Popup_InternalGenres"));
            CommandMenuTracks.BuildLocalGenreItems(outputList, matchingLocalGenres, selectAction);
            CommandMenuTracks.AddLabel(outputList, GUIUtils.GetStringResource("MultiEditableDataControl_Popup_OtherGenres"));
          }

          var otherLocalGenres = localGenres.Where(g => multiValueList?.Contains(g) != true);

          CommandMenuTracks.BuildLocalGenreItems(outputList, otherLocalGenres.ToList(), selectAction);

          // Builds the separate genre menu, where choosing a genre passes its display name to the
          // same select action.
          var genreList = CommandMenuTracks.BuildGenreItems(new Action<GenreItem>(g => selectAction(g.GenreDisplayName)));
          
          if (!string.IsNullOrEmpty(filter))
          {
            // Iterates over a copy because genres are removed from genreList inside the loop.
            foreach (var genreItem in genreList.ToList())
            {
              genreItem.Items.OfType<SearchProposalDropdownMenuItem>().Where(i => (i.Header as string)?.StartsWith(filter, StringComparison.CurrentCultureIgnoreCase) == false).ToList().ForEach(i =>
              {
                genreItem.Items.Remove(i);
              });

              // A genre stays if any child still matches or if its own header starts with the
              // filter; a genre "Rock" with no matching children is kept for filter "ro".
              if (genreItem.Items.Count == 0 && !(genreItem.Header as string).StartsWith(filter, StringComparison.CurrentCultureIgnoreCase))
              {
                genreList.Remove(genreItem);
              }
            }
          }

          // Genres from the menu are checked against the local genre names that passed the filter.
          CommandMenuTracks.MarkNotAvailableGenres(genreList, localGenres.ToList());

          // Child items are made non-focusable.
          genreList.SelectMany(genreItem => genreItem.Items.OfType<SearchProposalDropdownMenuItem>()).ForEach(i => i.Focusable = false);

          outputList.AddRange(genreList);
        }

        private static void GetTextProposals(IEnumerable<string> sourceItems, SuggestionsComboBox source, HashSet<string> multiValueList)
        {
          // With no source items, the used values themselves become the proposals; with neither,
          // nothing is added.
          var sourceList = sourceItems.ToListIfNeeded();
          var outputList = source.suggestionProposalsList;
          var selectAction = new Action<string>(source.OnMenuItemClicked);

          if (sourceList == null || sourceList.Count == 0)
          {
            if (multiValueList != null)
            {
              sourceList = multiValueList.ToList();
            }
            else
            {
              return;
            }
          }

          // Used values come first in source order, then a separator, then the remaining items,
          // each item listed once.
          CommandMenuTracks.BuildItemsFromList(sourceList.Where(t => multiValueList?.Contains(t) ?? false), outputList, selectAction);
          var tmpList = sourceList.Where(t => multiValueList?.Contains(t) != true).ToList();
          // The separator appears only when both groups have items.
          if (outputList.Count > 0 && tmpList.Count > 0)
          {
            CommandMenuTracks.AddSeparator(outputList);
          }

          CommandMenuTracks.BuildItemsFromList(tmpList, outputList, selectAction);
        }

        private static void GetYearProposals(SuggestionsComboBox source, int lastNrYears, HashSet<string> multiValueList)
        {
          var outputList = source.suggestionProposalsList;
          var selectAction = new Action<string>(source.OnMenuItemClicked);

          var currentYear = DateTime.Now.Year;
          // Years count down from the current year; with lastNrYears 3 and current year Y the
          // sequence is Y, Y-1, Y-2, and 0 gives no years.
          var numberSequence = Enumerable.Range(0, lastNrYears).Select(n => currentYear - n).ToList();
          // Years already held by the edited items are listed first, compared as strings, then a
          // separator and the other years.
          CommandMenuTracks.BuildNumberSequenceItems(outputList, numberSequence.Where(i => multiValueList?.Contains(i.ToString()) ?? false), selectAction);
          var tmpList = numberSequence.Where(i => multiValueList?.Contains(i.ToString()) != true).ToList();
          if (outputList.Count > 0 && tmpList.Count > 0)
          {
            CommandMenuTracks.AddSeparator(outputList);
          }

          CommandMenuTracks.BuildNumberSequenceItems(outputList, tmpList, selectAction);
        }

        private static void GetNumberSequenceProposals(SuggestionsComboBox source, int min, int max, HashSet<string> multiValueList)
        {
          var outputList = source.suggestionProposalsList;
          var selectAction = new Action<string>(source.OnMenuItemClicked);

          // An inverted range yields no proposals.
          if (min > max)
          {
            return;
          }
          // The range includes both ends: min 1 and max 3 give 3 numbers, 1, 2 and 3.
          var numberRange = Enumerable.Range(min, max - min + 1).ToList();
          // Numbers already used by the edited items come first, then a separator and the rest in
          // ascending order.
          CommandMenuTracks.BuildNumberSequenceItems(outputList, numberRange.Where(i => multiValueList?.Contains(i.ToString()) ?? false), selectAction);
          var tmpList = numberRange.Where(i => multiValueList?.Contains(i.ToString()) != true).ToList();
          if (outputList.Count > 0 && tmpList.Count > 0)
          {
            CommandMenuTracks.AddSeparator(outputList);
          }
          CommandMenuTracks.BuildNumberSequenceItems(outputList, tmpList, selectAction);
        }
    }
}
