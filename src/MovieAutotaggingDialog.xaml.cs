/*
 * Modal dialog that searches for movie or TV series tags and lets the user pick one entry to save
 * or to pass on for editing. A search runs getMovieTags on a BackgroundWorker; its completion
 * fills AvailableTags and returns the dialog to the idle state. Selecting an entry starts another
 * worker that fetches that entry's full tags. Save and Edit fetch the full tags on the spot if
 * that fetch has not finished. tagsLock guards the start and stop of a search and each entry's
 * FullTagsState.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Windows.Shell;
using log4net;
using MOP;
using ManagedInterfaces;
using BelsaTra.Utils;
using BelsaTra.RSControls;

namespace CytaRo
{
  /// <summary>
  /// Interaction logic for MovieAutotaggingDialog.xaml
  /// </summary>
  public partial class MovieAutotaggingDialog : WPFWindow
  {

    /// <summary>
    /// Returns null unless Save closed the dialog, because returnTags is set only in
    /// btnSaveTags_Click.
    /// </summary>
    public static TagsViewModel autotagMovie( MovieAutotaggingParams taggingParams )
    {
      var dlg = new MovieAutotaggingDialog( taggingParams );
      dlg.Owner = System.Windows.Application.Current.MainWindow;

      dlg.ShowDialog();

      return dlg.returnTags;
    }

    protected MovieAutotaggingViewModel viewModel = null;
    /// <summary>
    /// Window handle handed to editMovieTags when the user chooses Edit.
    /// </summary>
    protected IntPtr nativeTarget = IntPtr.Zero;

    protected bool autoSearch = false;

    protected TagsViewModel returnTags = null;

    /// <summary>
    /// Worker of the running search, or null when no search is running; it is cleared on cancel and
    /// on completion.
    /// </summary>
    protected BackgroundWorker getTagsThread = null;
    protected object tagsLock = new object();

    public MovieAutotaggingDialog( MovieAutotaggingParams taggingParams )
    {
      InitializeComponent();

      viewModel = new MovieAutotaggingViewModel();
      
      viewModel.MainInstruction = taggingParams.targetName;
      viewModel.setSearchInput( taggingParams.searchInput );

      autoSearch = taggingParams.autoSearch;

      viewModel.CanEditTags = taggingParams.canEditTags;
      viewModel.IsSaveTags = taggingParams.isSaveTags;
      viewModel.IsSkipTags = taggingParams.isSkipTags;

      // The controls bind to this view model; the handlers below read the search input and state
      // from it.
      DataContext = viewModel;

      nativeTarget = taggingParams.nativeTarget;

      radioMovie.Click          += RadioButton_Click;
      radioTVSeries.Click       += RadioButton_Click;

      titleBox.TextChanged      += searchBox_TextChanged;
      titleBox.Enter            += searchBox_Enter;

      btnSearch.Click           += btnSearch_Click;

      movieTagsListCtrl.listBox.SelectionChanged += movieTagsListCtrl_SelectionChanged;

      btnEditTags.Click         += btnEditTags_Click;
      btnSaveTags.Click         += btnSaveTags_Click;

      this.Loaded               += MoDuplicatesDialog_Loaded;
      this.Closing              += MoDuplicatesDialog_Closing;
    }

    #region event handling methods

    /// <summary>
    /// Sets the hints and enabled states once the controls exist, then starts a search right away
    /// if the parameters asked for one.
    /// </summary>
    protected void MoDuplicatesDialog_Loaded( object sender, RoutedEventArgs e )
    {
      updateTagsListHintText();
      updateUI();

      if ( autoSearch )
        startSearching();
    }

    /// <summary>
    /// Cancels a search that is still running, so its results are dropped once the worker sees the
    /// pending cancellation.
    /// </summary>
    protected void MoDuplicatesDialog_Closing( object sender, CancelEventArgs e )
    {
      cancelSearching();
    }

    private void RadioButton_Click( object sender, RoutedEventArgs e )
    {
      updateSearchBoxHintText();
    }

    protected void searchBox_TextChanged( object sender, RoutedEventArgs e )
    {
      updateUI();
    }

    /// <summary>
    /// Unlike the search button, Enter only starts a search and never stops one that is running.
    /// </summary>
    private void searchBox_Enter( object sender, RoutedEventArgs e )
    {
      lock ( tagsLock )
      {
        if ( viewModel.IsSearching )
          return;

        startStopSearching();
      }
    }

    protected void btnSearch_Click( object sender, RoutedEventArgs e )
    {
      startStopSearching();
    }

    protected void startStopSearching()
    {
      lock ( tagsLock )
      {
        if ( !viewModel.IsSearching )
        {
          startSearching();
        }
        else
        {
          stopSearching();
        }
      }
    }

    /// <summary>
    /// Stops any earlier search first so only one worker feeds AvailableTags. The worker is passed
    /// as its own argument so DoWork can check its cancellation flag.
    /// </summary>
    protected void startSearching()
    {
      stopSearching();

      viewModel.IsSearching = true;
      viewModel.AvailableTags.Clear();

      updateTagsListHintText();
      updateUI();

      getTagsThread = new BackgroundWorker();
      getTagsThread.WorkerSupportsCancellation = true;

      getTagsThread.DoWork += GetMovieTags_DoWork;
      getTagsThread.RunWorkerCompleted += GetMovieTags_RunWorkerCompleted;

      getTagsThread.RunWorkerAsync( getTagsThread );
    }

    /// <summary>
    /// CancelAsync only requests cancellation; getMovieTags is not interrupted. Dropping the
    /// reference lets a new search start its own worker.
    /// </summary>
    protected void cancelSearching()
    {
      if ( getTagsThread != null )
      {
        getTagsThread.CancelAsync();
        getTagsThread = null;
      }
    }

    protected void stopSearching()
    {
      cancelSearching();

      viewModel.IsSearching = false;
      updateTagsListHintText();
      updateUI();
    } 

    /// <summary>
    /// Runs on a worker thread. Cancellation is checked only after the blocking getMovieTags call
    /// returns, and a cancelled run reports a null result.
    /// </summary>
    protected void GetMovieTags_DoWork( object sender, DoWorkEventArgs e )
    {
      TagsListViewModel tags = MoTabHolder.MoTabBusinessLogic.getMovieTags( viewModel.SearchInput );

      BackgroundWorker backgroundWorker = e.Argument as BackgroundWorker;
      if ( backgroundWorker.CancellationPending )
      {
        e.Cancel = true;
        e.Result = null;
      }
      else
      {
        e.Result = tags;
      }
    }

    protected void GetMovieTags_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
    {
      // Cancelled runs are ignored entirely; the code that cancelled them has already reset the
      // search state.
      if ( e.Cancelled )
        return;

      lock ( tagsLock )
      {
        // On an error or a null result the list stays empty, and stopSearching then shows the
        // empty hint.
        if ( e.Error == null && e.Result != null )
        {
          TagsListViewModel tags = e.Result as TagsListViewModel;

          foreach ( var tag in tags )
            viewModel.AvailableTags.Add( tag );

        }

        getTagsThread = null;
        stopSearching();
      }
    }

    protected void updateSearchBoxHintText()
    {
      string hintText;
      if ( viewModel.SearchInput.IsMovie )
        hintText = GUIUtils.GetStringResource( "MovieAutotaggingDialog_SearchMovieTitle_Hint" );
      else
        hintText = GUIUtils.GetStringResource( "MovieAutotaggingDialog_SearchTVSeriesTitle_Hint" );

      titleBox.EmptyText = hintText;
    }

    protected void updateTagsListHintText()
    {
      string hintTextKey = null;
      // "Searching" while a search runs, "Empty" when idle with no results; otherwise the hint is
      // cleared with null.
      if ( viewModel.IsSearching )
        hintTextKey = "MovieAutotaggingDialog_TagsList_Searching";
      else if ( movieTagsListCtrl.listBox.Items.Count == 0 )
        hintTextKey = "MovieAutotaggingDialog_TagsList_Empty";

      string hintTextValue = null;
      if ( hintTextKey != null )
        hintTextValue = GUIUtils.GetStringResource( hintTextKey );

      movieTagsListCtrl.HintText = hintTextValue;
    }

    protected void movieTagsListCtrl_SelectionChanged( object sender, SelectionChangedEventArgs e )
    {
      viewModel.SelectedTags = getSelectedTags();
      updateUI();

      startGetFullTags();
    }

    protected void startGetFullTags()
    {
      TagsViewModel tags = getSelectedTags();
      if ( tags == null )
        return;

      lock ( tagsLock )
      {
        // Only an entry still in NOT_STARTED gets a fetch. PENDING keeps repeated selections from
        // starting duplicate workers.
        if ( tags.FullTagsState != TagsViewModel.EFullTagsState.NOT_STARTED )
          return;

        tags.FullTagsState = TagsViewModel.EFullTagsState.PENDING;

        BackgroundWorker thread = new BackgroundWorker();
        thread.DoWork += GetFullMovieTags_DoWork;
        thread.RunWorkerAsync( tags );
      }
    }

    protected void GetFullMovieTags_DoWork( object sender, DoWorkEventArgs e )
    {
      TagsViewModel tags = e.Argument as TagsViewModel;

      bool success = MoTabHolder.MoTabBusinessLogic.getFullMovieTags( tags );

      lock ( tagsLock )
      {
        // A failed fetch goes back to NOT_STARTED, so selecting the entry again retries it.
        tags.FullTagsState = success ? TagsViewModel.EFullTagsState.FINISHED :
                                       TagsViewModel.EFullTagsState.NOT_STARTED;

        if ( success )
          tags.notifyTagsChanged();
      }
    }

    /// <summary>
    /// Returns true at once when the full tags are already fetched. Otherwise it fetches them on
    /// the calling thread, even while a background fetch for the same entry is still pending.
    /// </summary>
    protected bool getFullTagsNow( TagsViewModel tags )
    {
      lock ( tagsLock )
      {
        if ( tags.FullTagsState == TagsViewModel.EFullTagsState.FINISHED )
          return true;
      }

      bool success = MoTabHolder.MoTabBusinessLogic.getFullMovieTags( tags );
      return success;
    }

    protected void btnEditTags_Click( object sender, RoutedEventArgs e )
    {
      TagsViewModel tags = getSelectedTags();

      getFullTagsNow( tags );

      // A false result closes the dialog, so autotagMovie returns null, and the selected tags go
      // to editMovieTags instead.
      DialogResult = false;
      MoTabHolder.MoTabBusinessLogic.editMovieTags( nativeTarget, tags );
    }

    protected void btnSaveTags_Click( object sender, RoutedEventArgs e )
    {
      returnTags = getSelectedTags();

      getFullTagsNow( returnTags );

      // The selection, completed with its full tags, becomes the value autotagMovie returns.
      DialogResult = true;
    }

    protected TagsViewModel getSelectedTags()
    {
      TagsViewModel selectedItem = movieTagsListCtrl.listBox.SelectedItem as TagsViewModel;
      return selectedItem;
    }

    protected bool hasSelectedTags()
    {
      return getSelectedTags() != null;
    }

    protected void updateUI()
    {
      // Inputs are locked while a search runs. The search button depends only on the title, so it
      // stays usable to stop a search. Edit and Save need a selected entry.
      bool isEnabled = !viewModel.IsSearching;
      radioMovie.IsEnabled     = isEnabled;
      radioTVSeries.IsEnabled  = isEnabled;
      titleBox.IsEnabled       = isEnabled;
      seasonNrBox.IsEnabled    = isEnabled;
      episodeNrBox.IsEnabled   = isEnabled;

      btnSearch.IsEnabled      = viewModel.SearchInput.Title.Length > 0;

      btnEditTags.IsEnabled    = hasSelectedTags();
      btnSaveTags.IsEnabled    = hasSelectedTags();
    }

    #endregion // event handling methods
  }
}
