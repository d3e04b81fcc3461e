/*
 * Design-time album cover list filled with album items without headers. ImageItems points to the
 * same list as Items, and the first item gets a very long name.
 */
using MOP;

namespace CytaRo
  {
  public class DesignTimeMoCoverListViewModel : UVListViewModel
    {
    public DesignTimeMoCoverListViewModel() : base(MoView.Albums, new DesignTimeMoUIStateViewModel())
      {
      DesignTimeUtils.fillList(this, MoView.Albums, false);
      ImageItems = Items;
      Items[0].Text = "very very very very verylong album name";
      // Overrides the HasCheckBoxes value of true that fillList sets.
      HasCheckBoxes = false;
      }
    }
  }
