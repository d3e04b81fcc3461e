/*
 * Supplies fixed sample text and two sample covers so a designer can show the covers view filled
 * in. The second cover is preselected.
 */
using System.Windows;

using MOP;

namespace CytaRo
{
  public class DesignTimeCoversViewModel : CoversViewModel
  {

    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeCoversViewModel()
    {
      Title = "Title cover";
      MainInstruction = "Main instruction";

      CoverInfo c = new CoverInfo();
      c.Cover = "";
      c.Description = "empty";
      AvailableCovers.Add(c);

      c = new CoverInfo();
      c.Cover = "multi";
      c.Description = "multi";
      AvailableCovers.Add(c);

      // c was reassigned above, so this selects the "multi" cover, not the empty one.
      CurrentCover = c;
    }
  }
}
