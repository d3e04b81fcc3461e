/*
 * Builds a sample list for the given view type. After every header row it inserts a text row that
 * carries the header's Type, then exposes the result as RichItems with one row selected.
 */
using System;
using MOP;

namespace CytaRo
{
  public class DesignTimeMoRichListViewModel : UVListViewModel
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeMoRichListViewModel()
      : this(MoView.OwnFiles)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="viewType">view type</param>
    public DesignTimeMoRichListViewModel(MoView viewType)
      : base(viewType, new DesignTimeMoUIStateViewModel())
    {
      HasCheckBoxes = true;

      UVItemListViewModel list = new UVItemListViewModel();
      DesignTimeUtils.fillList(list, viewType, true);

      // list.Count is read again on each pass, so the inserted text row is part of the walk and is
      // visited next.
      for (int i = 0; i < list.Count; i++)
      {
        UVItemViewModel item = list[i];
        if (item.IsHeaderItem == true)
        {
          UVItemViewModel textItem = new UVItemViewModel();
          textItem.Type = item.Type;
          textItem.ItemTemplate = UVItemViewModel.ItemTemplateType.Text;
          list.Insert(i + 1, textItem);
        }
      }

      RichItems = list;
      // If the first row is a header, index 1 is the text row inserted after it. The list must
      // have at least two rows here.
      SelectedItems.Add(RichItems[1]);
      HasCheckBoxes = true;
    }    
  }
}
