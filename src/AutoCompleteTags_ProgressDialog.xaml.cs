using TormeraComponents;
using TormeraComponents.AutoTagging;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
  /// <summary>
  /// Interaction logic for AutoCompleteTags_ProgressDialog.xaml
  /// </summary>
  public partial class AutoCompleteTags_ProgressDialog : BelsaTra.RSControls.WPFWindow
  {
    // Displays the dialog allowing the user to continue the editing dialog
    // returns the internal button pressed
    // If ok was pressed it does not allow to return to the dialog
    // If open edit files are visible it does allow to show the editing dialog (restart it)
    // 
    public static ProgressDialogResultType launchProgressDialog(AutoCompleteTags_ProgressDialog_DataModel dm, IMoAutotagger autotagger)
    {

      // ShowDialog blocks until the window closes, so Result is read only after the dialog has
      // ended.
      AutoCompleteTags_ProgressDialog theDialog = new AutoCompleteTags_ProgressDialog(dm, autotagger);
      theDialog.ShowDialog();

      return theDialog.Result;
    }
    #region privates

    private IMoAutotagger autotagger = null;
    private AutoCompleteTags_ProgressDialog_DataModel dataModel = null;

    private bool canceledOrClosed = false;
    #endregion
    private AutoCompleteTags_ProgressDialog(AutoCompleteTags_ProgressDialog_DataModel dm, IMoAutotagger autotagger)
    {
      // Owner is set before InitializeComponent so CenterOwner placement uses the main window.
      Owner = Application.Current.MainWindow;
      InitializeComponent();
      this.autotagger = autotagger;
      dataModel = dm;
      DataContext = dm;
      this.Closing += new System.ComponentModel.CancelEventHandler(AutoCompleteTags_ProgressDialog_Closing);
      this.Result = ProgressDialogResultType.eNone;
    }

    /// <summary>
    /// Any close, including the Close button, marks the dialog as closed and asks the autotagger to
    /// cancel.
    /// </summary>
    void AutoCompleteTags_ProgressDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      canceledOrClosed = true;
      if (autotagger != null)
      {
        autotagger.cancelAutotagger();
      }
    }

    #region events

    private void WPFWindow_Loaded(object sender, RoutedEventArgs e)
    {
      if (dataModel.IsSingleFileCase)
      {
        progressBar.IsIndeterminate = true;
      }

      // The worker thread starts only once the window is loaded; its end callback arrives on that
      // worker thread.
      autotagger.startAutotaggerWorkerThread(workerThreadEndedNotification);
    }

    private void workerThreadEndedNotification()
    {
      if (canceledOrClosed == false)
      {
        // The finish handling touches controls and DialogResult, so it is marshalled to the UI
        // thread.
        UIDispatcher.Invoke(onFinishedProcessing);
      }
    }

    private void onFinishedProcessing()
    {
      if (dataModel.IsSingleFileCase)
      {
        progressBar.IsIndeterminate = false;
      }

      // Checked again because the window may have closed between the worker callback and this
      // dispatched call.
      if (canceledOrClosed == false)
      {
        // With no tags found and no manual search the dialog stays open and the user must close
        // it.
        if (dataModel.TagsFound > 0 || dataModel.IsManualTagSearch)
        {
          this.Result = ProgressDialogResultType.eOK;
          DialogResult = true;
        }
      }
      
      // may be the dialog has already closed
    }
    #region UI search controls
    public TormeraComponents.AutoTagging.ProgressDialogResultType Result { get; private set; }
 
    /// <summary>
    /// Setting DialogResult closes the window, which runs the Closing handler and its cancel call.
    /// </summary>
    private void closeButton_Click(object sender, RoutedEventArgs e)
    {
      this.Result = ProgressDialogResultType.eOK;
      DialogResult = true;
    }

    private void openEditTagsDialogButton_Click(object sender, RoutedEventArgs e)
    {
      this.Result = ProgressDialogResultType.eOpenEdit;
      DialogResult = true;
    }
        #endregion
    #endregion




  }


}
