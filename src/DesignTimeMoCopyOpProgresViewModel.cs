/*
 * Design-time copy operation progress: the static init sets any such model to 20 of 100 with a
 * status text and makes it visible, and the constructor applies it to itself.
 */
using MOP;

namespace CytaRo
  {
  public class DesignTimeMoCopyOpProgresViewModel : MoCopyOpProgressViewModel
    {
    public DesignTimeMoCopyOpProgresViewModel()
      {
        init(this);
      }

    public static void init(MoCopyOpProgressViewModel model)
      {
      model.Pos = 20;
      model.Max = 100;
      model.Text = "copying file 1 of 5";
      model.IsVisible = true;
      }
    }
  }
