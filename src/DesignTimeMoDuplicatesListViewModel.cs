/*
 * A design-time list that reuses the base sample list with the duplicates view type.
 */
using MOP;

namespace CytaRo
{
  public class DesignTimeMoDuplicatesListViewModel : DesignTimeMoListViewModel
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeMoDuplicatesListViewModel()
      : base(MoView.Duplicates)
    {
    }
  }
}
