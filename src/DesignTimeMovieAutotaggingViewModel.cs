/*
 * A movie tag-search model set up as mid-search, with sample search input and five sample tag
 * sets, the first one selected.
 */
using ManagedInterfaces;
using MOP;

namespace CytaRo
{
  public class DesignTimeMovieAutotaggingViewModel : MovieAutotaggingViewModel
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeMovieAutotaggingViewModel()
    {
      MainInstruction = @"Search tags for ""Netflix movie""";
      SearchInput.Title = "Herr der Ringe";
      SearchInput.SeasonNr = "2";
      SearchInput.EpisodeNr = "3";

      IsSearching = true;

      DesignTimeTagsListViewModel.fill(AvailableTags);
      CanEditTags = true;
      IsSkipTags = false;
      // Index 0 exists because fill adds five entries. With i = 0, that entry has partial tags and
      // TV fields.
      SelectedTags = AvailableTags[0];
    }
  }
}
