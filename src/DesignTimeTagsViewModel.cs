/*
 * Generates sample tag sets whose content depends on an index. The index chooses the completeness
 * state by its remainder mod 3. It turns on the TV fields for even values and is appended to every
 * text field.
 */
using ManagedInterfaces;

namespace CytaRo
{
  //***************************************************************************
  #region TagsViewModel
  public class DesignTimeTagsViewModel: TagsViewModel
  {
    public DesignTimeTagsViewModel()
    {
      // Index 1 gives complete tags and no TV fields.
      fillTags(this, 1);
    }

    public static TagsViewModel createTags(int i)
    {
      TagsViewModel tags = new TagsViewModel();
      fillTags(tags, i);

      return tags;
    }

    public static void fillTags(TagsViewModel tags, int i)
    {
      // A negative i gives a negative remainder, which lands in default. The state is then left as
      // it was.
      switch (i % 3)
      {
        case 0:
          tags.FullTagsState = TagsViewModel.EFullTagsState.PartialTags;
          break;

        case 1:
          tags.FullTagsState = TagsViewModel.EFullTagsState.CompleteTags;
          break;

        case 2:
          tags.FullTagsState = TagsViewModel.EFullTagsState.UserSuppliedTags;
          break;

        default:
          break;
      }

      tags.Title = @"Title " + i;
      tags.Artist = @"Category " + i;
      tags.Genre = @"Genre " + i;
      // For example, i = 3 gives "2003".
      tags.Year = @"" + (2000 + i);
      tags.Lyrics = @"Lyrics " + i;
      // Every tag set points to the same image resource, whatever the index.
      tags.Image = @"pack://application:,,,/CytaRo;component/Resources/DesignMode/artist1.png";

      tags.Countries = @"Countries " + i;
      tags.MovieActors = @"MovieActors " + i;
      tags.MovieDirectors = @"MovieDirectors " + i;
      tags.MovieProducers = @"MovieProducers " + i;
      tags.MovieWriters = @"MovieWriters " + i;
      tags.MovieStudio = @"MovieStudio " + i;

      // For odd i the TV fields are not written, so they keep whatever the tags object already
      // held.
      if (i % 2 == 0)
      {
        tags.TvShow = @"TvShow " + i;
        tags.TvNetworkName = @"TvNetworkName " + i;
        tags.TvSeasonNumber = @"TvSeasonNumber " + i;
        tags.TvEpisodeNumber = @"TvEpisodeNumber " + i;
      }

      tags.Language = @"Language " + i;
      tags.TagsSourceName = @"TagsSourceName " + i;
      tags.TagsSourceUrl = @"TagsSourceUrl " + i;
    }
  }

  #endregion TagsViewModel
}
