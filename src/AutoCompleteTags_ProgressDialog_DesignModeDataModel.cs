/*
 * Design-time data model that supplies fixed sample values to the progress dialog and reports both
 * the single-file and the multiple-files case as true.
 */
using TormeraComponents;

namespace CytaRo
{
  class AutoCompleteTags_ProgressDialog_DesignModeDataModel : AutoCompleteTags_ProgressDialog_DataModel
  {
    #region constructor
    public AutoCompleteTags_ProgressDialog_DesignModeDataModel()
      : base(27, true)
    {
      TagsFound = 888;
      RemainingFilesCount = 5;
      SingleFileName = "abcdef.mp3";
      AllowOpenEditTagsDialog = true;
    }

    #endregion

    #region members
    public override bool IsSingleFileCase
    {
      get { return true; }
    }
    public override bool IsMultipleFilesCase
    {
      get { return true; }
    }
    #endregion
  }

}
