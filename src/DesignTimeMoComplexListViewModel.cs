/*
 * A design-time list that reuses the base sample list with the all-files view type.
 */
using MOP;

namespace CytaRo
{
  public class DesignTimeMoComplexListViewModel : DesignTimeMoListViewModel
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeMoComplexListViewModel()
      : base(MoView.AllFiles)
    {
    }
  }
}
