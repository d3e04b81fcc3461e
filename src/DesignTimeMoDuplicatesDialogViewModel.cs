/*
 * A duplicates dialog model that shows a sample duplicates list and sample titles. Its
 * selected-files flags are all off.
 */
using System.Windows;

using MOP;

namespace CytaRo
{
  public class DesignTimeMoDuplicatesDialogViewModel: MoDuplicatesDialogViewModel
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeMoDuplicatesDialogViewModel()
    {
      DuplicateFilesViewData = new DesignTimeMoListViewModel(MoView.Duplicates);
      // Checkboxes are turned off on the list built just above, so the preview shows no check
      // column.
      DuplicateFilesViewData.HasCheckBoxes = false;

      Title = @"Duplicates title";
      MainInstruction = @"Review versions of Artist - title";
      AreAllSelectedFilesVisible = false;

      AreAllSelectedFilesReviewed = false;
      AreAllSelectedFilesDeleted = false;
    }

  }
}
