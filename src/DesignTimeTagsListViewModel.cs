/*
 * A tag-set list that fills itself with five generated sample tag sets. The fill helper is shared
 * so other models can fill their own lists.
 */
using ManagedInterfaces;

namespace CytaRo
{
  //***************************************************************************
  #region TagsListViewModel

  public class DesignTimeTagsListViewModel : TagsListViewModel
  {
    public DesignTimeTagsListViewModel()
    {
      fill(this);
    }

    public static void fill(TagsListViewModel tagsList)
    {
      // Indexes 0 to 4 cycle the state through partial, complete, user-supplied, partial and
      // complete. Only 0, 2 and 4 get TV fields.
      for (int i = 0; i < 5; ++i)
      {
        tagsList.Add(DesignTimeTagsViewModel.createTags(i));
      }
    }
  }

  #endregion TagsListViewModel
}
