/*
 * Design-time copy progress with IsVisibleInMp set and IsVisibleInMo cleared. Header, details and
 * status are shown, and the import bar stands at 3 of 10 and the export bar at 7 of 10. The static
 * init works on any MoCopyProgressViewModel, and the constructor applies it to itself.
 */
using GlobalPlayer;
using MOP;

namespace CytaRo
  {
     public class DesignTimeMoCopyProgresViewModel : MoCopyProgressViewModel
      {
      public DesignTimeMoCopyProgresViewModel()
        {
        init(this);
        }

      public static void init(MoCopyProgressViewModel model)
        {
        model.IsVisibleInMo = false;
        model.IsVisibleInMp = true;
        model.IsHeaderTextVisible = true;
        model.HeaderText = "importing playlist 'name'";
        model.IsCancelButtonClose = false;
        model.IsDetailsButtonVisible = true;
        model.IsStatusTextVisible = true;
        model.StatusText = "x files copied, y skipped";

        model.ImportProgress.Max = 10;
        model.ImportProgress.Pos = 3;
        model.ImportProgress.Text = "importing file 1";
        model.ImportProgress.IsVisible = true;

        model.ExportProgress.Max = 10;
        model.ExportProgress.Pos = 7;
        model.ExportProgress.Text = "exporting file 2";
        model.ExportProgress.IsVisible = true;
        }

      }
  }
