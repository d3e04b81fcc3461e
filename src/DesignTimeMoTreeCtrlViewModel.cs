/*
 * Builds a small two-level tree to preview a tree control. "dir 1" is expanded and holds one
 * child. "dir 2" is a checked leaf. Each root gets a different text colour.
 */
using System;
using MOP;

namespace CytaRo
{
  public class DesignTimeMoTreeCtrlViewModel : UVTreeViewModel
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeMoTreeCtrlViewModel()
      : this(MoView.Genres)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="viewType">view type</param>
    public DesignTimeMoTreeCtrlViewModel(MoView viewType)
      : base(viewType, new DesignTimeMoUIStateViewModel())
    {
      UVItemListViewModel list = new UVItemListViewModel();

      // The child is built first so it can be added to the container's Children before the
      // container goes into the list.
      UVItemViewModel item = new UVItemViewModel();
      item.Type = ItemTypes.ChildItem;
      item.Text = "subdir 1 1";
      item.TextColorType = ItemTextColorType.Blue;

      UVItemViewModel container = new UVItemViewModel();
      container.Type = ItemTypes.ChildItem;
      container.Text = "dir 1";
      container.TextColorType = ItemTextColorType.Green;
      container.IsExpanded = true;
      // This check state is left null, while "dir 2" below is set to true. The preview then shows
      // two different check states.
      container.IsChecked = null;
      container.Children.Add(item);
      list.Add(container);

      // The loop runs only once, so the tree has exactly two roots.
      for (int i = 0; i < 1; i++)
      {
        container = new UVItemViewModel();
        container.Type = ItemTypes.ChildItem;
        container.Text = "dir 2";
        container.TextColorType = ItemTextColorType.Red;
        container.IsChecked = true;
        list.Add(container);
      }     

      Items = list;
      // Index 1 is "dir 2", the second and last root.
      SelectedItem = Items[1];
      HasCheckBoxes = true;
      HasExpanders = true;
    }

  }
  
}
