/*
 * Builds a flat category list for previewing the category panel. An "All" row comes first, then a
 * VIDEO group and an AUDIO group. Each group begins with an empty spacer row and a name row. Then
 * come its main categories, each followed by its sub-category rows. The static helpers append rows
 * to any list passed in, so the same filling can target a list other than this model's own.
 */
using MOP;

namespace CytaRo
{
  public class DesignTimeMoMaeCategoriesViewModel: UVListViewModel
  {
    /// <summary>
    /// Each group adds one main-category row and one sub-category row per entry, so four entries
    /// give eight rows per group.
    /// </summary>
    protected static string[] videoMainCategories = new string[] { "Movies", "TVEpisodes", "VideoPodcasts", "OtherVideoFiles" };
    protected static string[] audioMainCategories = new string[] { "RadioRecordings", "AudioPodcasts", "AudioBooks", "OtherAudioFiles" };

    public DesignTimeMoMaeCategoriesViewModel()
      : base(MoView.MacInNewCat, new DesignTimeMoUIStateViewModel())
    {
      HasCheckBoxes = false;

      HasNormalItemsIcons = false;
      HasHeaderItemsIcons = false;
      HasInfoColumn = false;

      fillList();
    }

    static public void addItem(string text, UVItemViewModel.ItemTemplateType template, UVItemListViewModel list)
    {
      UVItemViewModel newItem = new UVItemViewModel();
      newItem.Text = text;
      newItem.ItemTemplate = template;
      list.add(newItem);    
    }

    public void addAllCategoriesItem(UVItemListViewModel list)
    {
      addItem("All", UVItemViewModel.ItemTemplateType.Name, list);
    }

    static public void addMainCategoryItem(string text, bool empty, UVItemListViewModel list)
    {
      addItem(text, UVItemViewModel.ItemTemplateType.MainCategory, list);
    }

    public void addCategoryItem(int idx, UVItemListViewModel list)
    {
      addItem("category " + idx, UVItemViewModel.ItemTemplateType.Category, list);
    }

    public void addMainCategory(string name, UVItemListViewModel list)
    {
      addMainCategoryItem(name, false, list);

      // The bound of 1 adds a single "category 0" row under every main category.
      for (int i = 0; i < 1; i++)
      {
        addCategoryItem(i, list);
      }
    }

    public void addMainCategories(string groupName, string[] mainCategories, UVItemListViewModel list)
    {
      addItem("", UVItemViewModel.ItemTemplateType.Empty, list);
      addItem(groupName, UVItemViewModel.ItemTemplateType.Name, list);
      foreach (string mainCategory in mainCategories)
      {
        addMainCategory(mainCategory, list);
      }
    }

    /// <summary>
    /// The result has 21 rows in order: 1 "All" row, then 2 groups of 2 header rows plus 4 × 2
    /// category rows each.
    /// </summary>
    public void fillList(UVItemListViewModel list)
    {
       addAllCategoriesItem(list);
       addMainCategories("VIDEO", videoMainCategories, list);
       addMainCategories("AUDIO", audioMainCategories, list);
    }

    public void fillList()
    {
      UVItemListViewModel list = new UVItemListViewModel();
      fillList(list);

      Items = list;
      // Index 1 is the empty spacer row at the start of the VIDEO group, since index 0 is "All".
      SelectedItems.Add(Items[1]);
      HasCheckBoxes = false;    
    }
  }  
}
