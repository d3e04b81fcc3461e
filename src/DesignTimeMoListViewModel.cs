/*
 * Design-time list view model that fills itself with sample items and headers for the given view
 * (Audio by default), with check boxes on and header icons off.
 */
using MOP;

namespace CytaRo
  {
  public class DesignTimeMoListViewModel : UVListViewModel
    {
    public DesignTimeMoListViewModel() : this(MoView.Audio)
      {
      
      }

    public DesignTimeMoListViewModel(MoView viewType)
      : base(viewType, new DesignTimeMoUIStateViewModel())
      {
      DesignTimeUtils.fillList(this, viewType, true);
      HasCheckBoxes = true;
      HasHeaderItemsIcons = false;
      // The info column is shown only for Albums, Audio and Tags, the same views for which
      // fillItem sets InfoColumnText.
      switch (viewType)
        {
        case MoView.Albums:
        case MoView.Audio:
        case MoView.Tags:
          HasInfoColumn = true;
          break;
        default:
         HasInfoColumn = false;
         break;
      }  
    }
    }
  }
