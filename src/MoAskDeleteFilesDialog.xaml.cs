/*
 * Modal dialog that asks the user to confirm deleting files. The constructor fills the supplied
 * view model with localized title, instruction, button and list-header strings, and turns on
 * deleting files and search results when there are any. AskDeleteFiles shows the dialog over the
 * main window and returns true only when OK set DialogResult to true.
 * ShowWillDeleteLastDuplicateMsg separately shows a task dialog about deleting the last duplicate,
 * unless the stored config says not to show it again.
 */
using MOP;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
  /// <summary>
  /// Interaction logic for MoAskDeleteFilesDialog.xaml
  /// </summary>
  public partial class MoAskDeleteFilesDialog : WPFWindow
  {
    protected static MoAskDeleteFilesDialogViewModel viewModel;

    public static bool AskDeleteFiles(MoAskDeleteFilesDialogViewModel viewModel)
    {
      MoAskDeleteFilesDialog dialog = new MoAskDeleteFilesDialog(viewModel);
      dialog.Owner = Application.Current.MainWindow;
      // ShowDialog returns a nullable bool; Cancel gives false, and closing the window gives false
      // or null, both mapped to false.
      return dialog.ShowDialog() == true ? true : false;
    }

    public static void ShowWillDeleteLastDuplicateMsg()
    {
      IMoConfig moConfig = MoTabHolder.MoTabBusinessLogic.getMoConfig();
      if (moConfig.getDontShowWillDeleteLastDuplicateMsg() == false)
      {
        MoAskDeleteFilesDialog dialog = new MoAskDeleteFilesDialog(new MoAskDeleteFilesDialogViewModel());

        /* ueble Konstruktion, aber die msg-box baut sich daraus */
        TaskDialogInterop.TaskDialogOptions optDiag = TaskDialogInterop.TaskDialogOptions.Default;
        // The single resource string is split into the task dialog's main instruction and its
        // content.
        TaskDialogInterop.TaskDialog.CombinedMainInstructionAndContent combinedMainInstruction = new TaskDialogInterop.TaskDialog.CombinedMainInstructionAndContent(GUIUtils.GetStringResource("Mo_AskDeleteFilesDialog_WillDeleteLastDuplicate_Text"));
        optDiag.MainInstruction = combinedMainInstruction.MainInstruction;
        optDiag.Content = combinedMainInstruction.Content;
        optDiag.VerificationText = GUIUtils.GetStringResource("IDS_DontShowAgain_Text");
        optDiag.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.Ok;

        TaskDialogInterop.TaskDialogResult result = TaskDialogInterop.TaskDialog.Show(optDiag);
        // Ticking the verification box stores the opt-out in the config, so later calls skip the
        // message.
        if (result.VerificationChecked == true)
          moConfig.setDontShowWillDeleteLastDuplicateMsg(true);
      }
    }
    public MoAskDeleteFilesDialog(MoAskDeleteFilesDialogViewModel viewModel)
    {
      InitializeComponent();
      viewModel.Title = GUIUtils.GetStringResource("Mo_AskDeleteFilesDialog_Title");
      viewModel.MainInstruction = GUIUtils.GetStringResource("Mo_AskDeleteFilesDialog_MainInstruction");
      viewModel.FilesHeader = getSingleMultiString(viewModel.Files.Count, 
        "Mo_AskDeleteFilesDialog_FilesList_Header_Single", "Mo_AskDeleteFilesDialog_FilesList_Header_Multi"); 
      viewModel.SearchResultsHeader = getSingleMultiString(viewModel.SearchResults.Count, 
        "Mo_AskDeleteFilesDialog_SearchResultList_Header_Single", "Mo_AskDeleteFilesDialog_SearchResultList_Header_Multi"); 
      viewModel.PlaylistsHeader = getSingleMultiString(viewModel.Playlists.Count, 
        "Mo_AskDeleteFilesDialog_PlaylistsList_Header_Single", "Mo_AskDeleteFilesDialog_PlaylistsList_Header_Multi");
      viewModel.BtnDeleteText = GUIUtils.GetStringResource("Mo_AskDeleteFilesDialog_Btn_Delete_Text");
      // Each deletion choice starts switched on only when its list has entries.
      viewModel.WillDeleteFiles = viewModel.HasFiles;      
      viewModel.WillDeleteSearchResults = viewModel.HasSearchResults;

      DataContext = viewModel;

      btnOK.Click += new RoutedEventHandler(btnOK_Click);
      btnCancel.Click += new RoutedEventHandler(btnCancel_Click);

      this.Loaded += new RoutedEventHandler(MoAskDeleteFilesDialog_Loaded);

    }

    void MoAskDeleteFilesDialog_Loaded(object sender, RoutedEventArgs e)
    {

    }

    private string getSingleMultiString(int count, string singleKey, string multiKey)
    {
      // Counts of 0 and 1 use the single key and counts above 1 use the multi key; for example, 3
      // picks multiKey, and the count is passed as format argument 0.
      string key = count > 1 ? multiKey : singleKey;
      string str = string.Format(GUIUtils.GetStringResource(key), count);
      return str;
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }

  }


}
