/*
 * Fills the delete-confirmation dialog model with sample strings so its layout can be previewed at
 * design time. It fills three sections: files, links and playlists. Each section gets a header and
 * a few plain string entries.
 */
using System.Linq;
using System.Windows;

using MOP;

namespace CytaRo
{
  public class DesignTimeMoAskDeleteFilesDialogViewModel : MoAskDeleteFilesDialogViewModel
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeMoAskDeleteFilesDialogViewModel()
    {
      Title = @"Delete permanently";
      MainInstruction = @"Are you sure you want to permanently delete?";
      BtnDeleteText = "Delete permanently ";

      // The count in this header is written by hand. It is not derived from Files, so changing the
      // number of entries means editing the text too.
      FilesHeader = @"Delete 6 files, including invisible duplicates";
      Files.Add("file 1");
      Files.Add("file 2");
      Files.Add("file 3");
      Files.Add("file 4");
      Files.Add("file 5");
      Files.Add("file 6");

      // As with the files header, the "5" is literal and only matches the five entries below by
      // hand.
      SearchResultsHeader = @"Delete 5 links";
      SearchResults.Add("link 1");
      SearchResults.Add("link 2");
      SearchResults.Add("link 3");
      SearchResults.Add("link 4");
      SearchResults.Add("link 5");

      PlaylistsHeader = @"Playlists from which the above items are removed";
      Playlists.Add("playlist 1");
      Playlists.Add("playlist 2");
    }
  }

}
