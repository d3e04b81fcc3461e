/*
 * Shows a search box whose edits restart a 500 ms timer; when it fires, the text before any
 * selection goes with a fresh request id to a caller-supplied provider on a BackgroundWorker. The
 * reply is queued on UIDispatcher and used only if its id still matches currentRequestId or
 * requestID_LaunchSearchForNextAutoCompleteItem, so a later edit, Escape or focus loss makes older
 * replies stale. A used reply fills the data model's list, opens the popup, appends a selected
 * autocomplete suffix and preselects its item. Keys and clicks then move through or confirm
 * proposals, and the chosen item goes to the callback set by an init method.
 */
using TormeraComponents;
using TormeraComponents.SearchProposal;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using jData;
using jData.media;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using System.Windows.Controls.Primitives;
using Track = jData.media.Track;

#nullable enable

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchProposalsUserControl.xaml
    /// </summary>
    public partial class SearchProposalsUserControl : UserControl
    {
        #region "helpers"

        /// <summary>
        /// Carries a request's id together with its text and limit to the worker thread, so the
        /// reply can be matched against the pending id when it comes back.
        /// </summary>
        private class ProposalsRetrieverThreadArgs
        {
            public ProposalsRetrieverThreadArgs(int requestId, string text, int maxProposalsCount)
            {
                this.RequestId = requestId;
                this.Text = text;
                this.MaxProposalsCount = maxProposalsCount;
            }
            public int RequestId { get; private set; }
            public string Text { get; private set; }
            public int MaxProposalsCount { get; private set; }
        }
        #endregion

        /// <summary>
        /// Debounces typing: each accepted edit restarts it and requestNewProposals stops it when
        /// it fires, so a burst of keystrokes produces one request.
        /// </summary>
        private DispatcherTimer textChangeTimer = new DispatcherTimer();
        
        /// <summary>
        /// Backs the list box through DataContext; its SearchProposalResultList is cast to
        /// ObservableCollection&lt;object&gt; wherever it is changed, so any other collection type
        /// makes those casts throw.
        /// </summary>
        private SearchProposalsUserControlDataModel dataModel = new SearchProposalsUserControlDataModel();

        public static readonly DependencyProperty CurrentTextProperty = DependencyProperty.Register("CurrentText", typeof(string), typeof(SearchProposalsUserControl), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty IsNotEmptyProperty = DependencyProperty.Register("IsNotEmpty", typeof(bool), typeof(SearchProposalsUserControl), new PropertyMetadata(false));

        /// <summary>
        /// Inner text box of infoText, set in InitializeInfoTextBox from the constructor; the
        /// members below use it without a null check.
        /// </summary>
        WPFTextBox? normalTextBox;
        private CustomDataProviderDelegate? customDataProviderDelegate = null;
        /// <summary>
        /// When true, every accepted edit publishes the text as a new search-term concept.
        /// </summary>
        private bool setProposalAsNewConcept = false;
        /// <summary>
        /// When true, parseProposals puts the two special entries at the top of every list, which
        /// also keeps the no-matches entry from appearing.
        /// </summary>
        private bool addTopChartsAndMyMusic = false;

        /// <summary>
        /// Limit handed to the provider for every request.
        /// </summary>
        const int MAX_PROPOSALS_COUNT = 3;
        const int TEXT_CHANGE_TIMER_DELAY = 500;

        /// <summary>
        /// Source of request ids; they start at 1 so that -1 can mean nothing pending.
        /// </summary>
        int requestIDCounter = 0;
        /// <summary>
        /// Set while text is written through CurrentText so textBox_TextChanged does not treat that
        /// write as typing.
        /// </summary>
        bool textChanging = false;
        BackgroundWorker? workerProposalRetriever = null;
        SearchProposalItem? currentProposal = null;
        /// <summary>
        /// Id of the request whose reply may fill the popup; -1 when none.
        /// </summary>
        int currentRequestId = -1;
        /// <summary>
        /// Id of a request started by Enter or Tab with no proposal chosen; its reply is confirmed
        /// directly instead of being shown.
        /// </summary>
        int requestID_LaunchSearchForNextAutoCompleteItem = -1;

        Action? onProposalLostFocus = null;

        /// <summary>
        /// Set by Backspace or Delete over a selection so the resulting edit does not request
        /// proposals; recomputed on every key that reaches the end of textBox_PreviewKeyDown.
        /// </summary>
        bool autoCompleteModeIsCurrentlyDisabled = false;

        public delegate SearchProposalResults CustomDataProviderDelegate(string txt, int maxCount);
        Action<SearchProposalItem, bool>? actionOnSelectionDone = null;

        /// <summary>
        /// Sets up the search-tab use: edits publish a search-term concept and losing focus runs
        /// onProposalLostFocus.
        /// </summary>
        public void initSearchTabProposalsControl(CustomDataProviderDelegate? customDataProviderDelegate, Action<SearchProposalItem, bool>? actionOnSelectionDone, Action? onProposalLostFocus)
        {
            this.customDataProviderDelegate = customDataProviderDelegate;
            this.actionOnSelectionDone = actionOnSelectionDone;
            this.onProposalLostFocus = onProposalLostFocus;
            this.addTopChartsAndMyMusic = false;
            this.setProposalAsNewConcept = true;
        }

        bool IS_QUICK_ADD_TRACKS = false;
        /// <summary>
        /// Sets up the quick-add use, binding the list box to the model's list and switching
        /// textBox_PreviewKeyDown to the quick-add handling of Enter and Tab.
        /// </summary>
        public void initQuickAddTracksProposalControl(CustomDataProviderDelegate? customDataProviderDelegate, Action<SearchProposalItem, bool>? actionOnSelectionDone)
        {
            this.customDataProviderDelegate = customDataProviderDelegate;
            this.listBox.ItemsSource = dataModel.SearchProposalResultList;
            this.IS_QUICK_ADD_TRACKS = true;
            this.actionOnSelectionDone = actionOnSelectionDone;
        }

        /// <summary>
        /// Sets only the provider and selection callback; the mode flags keep their current values.
        /// </summary>
        public void init(CustomDataProviderDelegate? customDataProviderDelegate, Action<SearchProposalItem, bool>? actionOnSelectionDone)
        {
            this.customDataProviderDelegate = customDataProviderDelegate;
            this.actionOnSelectionDone = actionOnSelectionDone;
        }

        /// <summary>
        /// The form that hands the proposals over as ProposalsData and the choice as
        /// SearchProposalsSelectionData; displayNoMatchesFoundEntry shows an entry when nothing
        /// matches.
        /// </summary>
        public void initSearch(Func<string, int, ProposalsData> getProposals, Action<SearchProposalsSelectionData> onSelectionChanged, bool displayNoMatchesFoundEntry)
        {
            DisplayNoMatchesFoundEntry = displayNoMatchesFoundEntry;
            // Adapts both callbacks: the provider's ProposalsData is reduced to its Results, which
            // may be null and then shows nothing, and each selection is wrapped with the flag
            // telling whether it came from the edit box; a null argument leaves that callback
            // null.
            init(getProposals == null ? null : (txt, maxCount) => getProposals(txt, maxCount)?.Results,
                onSelectionChanged == null ? null : (item, selectionWasMadeInEditBox) => onSelectionChanged(new SearchProposalsSelectionData(item, selectionWasMadeInEditBox)));
        }

        /// <summary>
        /// Shows the text without asking for proposals.
        /// </summary>
        public void SetCurrentText(string text)
        {
            // Going through CurrentText sets textChanging, so textBox_TextChanged skips the timer.
            CurrentText = text;
        }

        public void setPopupPlacementTarget(UIElement target)
        {
            this.popup.PlacementTarget = target;
        }

        private int requestNewProposals()
        {
            // Resetting first makes a reply to any older request stale; the caller must store the
            // returned id, because this reset has just set both pending ids to -1.
            resetTimerAndPendingRequestsAndClosePopup();
            int requestID = ++requestIDCounter;
            retrieveProposalsAsynch(requestID, this.UnselectedText(), MAX_PROPOSALS_COUNT);
            return requestID;
        }

        public SearchProposalsUserControl()
        {
            this.DisplayNoMatchesFoundEntry = false;  
            
            InitializeComponent();
            textChangeTimer.Tick += new EventHandler(TextChangeTimerElapsed);

            this.InitializeInfoTextBox();

            // The XAML bindings resolve against the data model rather than the control itself.
            this.DataContext = dataModel;
        }

        private void InitializeInfoTextBox()
        {
            this.normalTextBox = this.infoText.TextBoxNormal;
            this.normalTextBox.ForceCursor = true;
            this.normalTextBox.VerticalContentAlignment = VerticalAlignment.Center;
            this.normalTextBox.TextChanged += new TextChangedEventHandler(textBox_TextChanged);
            // PreviewKeyDown runs before the key changes the text, which lets it set
            // autoCompleteModeIsCurrentlyDisabled before the matching TextChanged reads it.
            this.normalTextBox.PreviewKeyDown += new KeyEventHandler(textBox_PreviewKeyDown);
            this.normalTextBox.GotFocus += new RoutedEventHandler(textBox_GotFocus);
            this.normalTextBox.PreviewMouseLeftButtonUp += NormalTextBox_PreviewMouseLeftButtonUp;
        }

        /// <summary>
        /// Returns the text with the selection and everything after it removed, which drops a
        /// selected autocomplete suffix; for example "beatles" with "tles" selected from index 3
        /// gives "bea".
        /// </summary>
        public string UnselectedText()
        { 
            string text = normalTextBox.Text;        
            if(normalTextBox.SelectionLength > 0)
                text = normalTextBox.Text.Remove(normalTextBox.SelectionStart);
            return text;
        }

        public string getFullText()
        {
            return normalTextBox.Text;
        }

        public void clearAllText(){ normalTextBox.Clear(); }
        public void selectAllText() { normalTextBox.SelectAll(); }
        public void setFocusInTextBox() { Keyboard.Focus(normalTextBox); }

        #region "text_editing"

        /// <summary>
        /// Reads and writes the text box directly; writes set textChanging around the assignment,
        /// so the nested TextChanged still resets the timer and pending ids but starts no new
        /// request.
        /// </summary>
        public string CurrentText
        {
            get
            {
                return this.normalTextBox.Text;
            }
            set
            {
                textChanging = true;
                this.normalTextBox.Text = value;
                textChanging = false;        
            }
        }

        /// <summary>
        /// Kept in sync by textBox_TextChanged: true once the text holds any non-whitespace
        /// character.
        /// </summary>
        public bool IsNotEmpty
        {
            get
            {
                return (bool)this.GetValue(IsNotEmptyProperty);
            }
            set
            {
                this.SetValue(IsNotEmptyProperty, value);
            }
        }


        public string GrayedText
        {
            get
            {
                return this.infoText.GrayedText;
            }
            set
            {
                this.infoText.GrayedText = value;
            }
        }

        /// <summary>
        /// Fires once per pause in typing, since requestNewProposals stops the timer; the stored id
        /// is the one onNewSearchProposals accepts.
        /// </summary>
        private void TextChangeTimerElapsed(object? sender, EventArgs e)
        {
            currentRequestId = requestNewProposals();
        }

        /// <summary>
        /// Set by initSearch; the constructor sets it to false.
        /// </summary>
        public bool DisplayNoMatchesFoundEntry { get; set; }

        #endregion

        private void retrieveProposalsAsynch(int requestId, string text, int maxProposals)
        {
            // Empty text sends nothing, so the id just issued is never answered and the popup
            // stays closed.
            if (string.IsNullOrEmpty(text))
                return;

            if (workerProposalRetriever != null)
            {
                // The previous worker gets a cancel request and is replaced; any reply it still
                // posts carries an older id and is dropped by onNewSearchProposals.
                workerProposalRetriever.CancelAsync();
            }

            workerProposalRetriever = new BackgroundWorker();
            workerProposalRetriever.DoWork += retrieveProposalsOnWorkerThread;
            workerProposalRetriever.WorkerSupportsCancellation = true;
            workerProposalRetriever.RunWorkerAsync(new ProposalsRetrieverThreadArgs(requestId, text, maxProposals));
        }

        /// <summary>
        /// Runs on the worker thread: the provider is called there, and a non-null result is queued
        /// on UIDispatcher so onNewSearchProposals updates the list and popup outside the worker; a
        /// null result produces no reply.
        /// </summary>
        private void retrieveProposalsOnWorkerThread(object? sender, DoWorkEventArgs e)
        {            
            ProposalsRetrieverThreadArgs? args = e.Argument as ProposalsRetrieverThreadArgs;
            if (args != null)
            {
                SearchProposalResults? proposalResults = null;
                if (customDataProviderDelegate != null)
                {
                    proposalResults = customDataProviderDelegate(args.Text, args.MaxProposalsCount);
                }

                if (proposalResults != null)
                    BelsaTra.Utils.UIDispatcher.BeginInvoke(new Action(() => onNewSearchProposals(args, proposalResults)));
            }
        }

        /// <summary>
        /// Rebuilds the list in a fixed order: optional special entries, artists, artist tracks,
        /// tracks for any artist, compilations, stations, genres. The autocomplete item is the
        /// proposal whose itemID equals source.autocompleteItem; if several match, the last one
        /// added wins, and with no match it stays null.
        /// </summary>
        private void parseProposals(SearchProposalResults source, out SearchProposalItem? autoCompleteItem)
        {
            autoCompleteItem = null;
            ((ObservableCollection<object>)dataModel.SearchProposalResultList).Clear();
            if (addTopChartsAndMyMusic)
            {
                ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(new SpecialProposal_TopCharts());
                ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(new SpecialProposal_MyMusic());
            }

            SearchProposalItem? foundMatch = null;
            if (source.artists != null)
            {
                foreach (Artist artist in source.artists)
                {
                    foundMatch = new ArtistProposal(artist);
                    ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(foundMatch);
                    if (source.autocompleteItem == artist.itemID)
                    {
                        autoCompleteItem = foundMatch;
                    }
                }
            }
            if (source.tracks != null)
            {
                foreach (Track track in source.tracks)
                {
                    foundMatch = new ArtistTrackProposal(track);
                    ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(foundMatch);
                    if (source.autocompleteItem == track.itemID)
                    {
                        autoCompleteItem = foundMatch;
                    }
                }
            }
            if (source.tracksForAnyArtist != null)
            {
                foreach (Track track in source.tracksForAnyArtist)
                {
                    foundMatch = new TrackProposal(track);
                    ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(foundMatch);
                    if (source.autocompleteItem == track.itemID)
                    {
                        autoCompleteItem = foundMatch;
                    }
                }
            }
            if (source.compilations != null)
            {
                foreach (Compilation comp in source.compilations)
                {
                    foundMatch = new CompilationProposal(comp);
                    ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(foundMatch);
                    if (source.autocompleteItem == comp.itemID)
                    {
                        autoCompleteItem = foundMatch;
                    }
                }
            }
            if (source.stations != null)
            {
                foreach (var station in source.stations)
                {
                    foundMatch = new RadioStationProposal(station);
                    ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(foundMatch);
                    if (source.autocompleteItem == station.itemID)
                    {
                        autoCompleteItem = foundMatch;
                    }
                }
            }
            if (source.genres != null)
            {
                foreach (Genre genre in source.genres)
                {
                    foundMatch = new GenreProposal(genre.genreUID, genre.genre, genre.coverUrl);
                    ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(foundMatch);
                    if (source.autocompleteItem == genre.itemID)
                    {
                        autoCompleteItem = foundMatch;
                    }
                }
            }
        }

        /// <summary>
        /// A reply for currentRequestId fills and opens the popup; one for
        /// requestID_LaunchSearchForNextAutoCompleteItem confirms its autocomplete item without
        /// showing anything; any other reply is stale and ignored.
        /// </summary>
        private void onNewSearchProposals(ProposalsRetrieverThreadArgs args, SearchProposalResults searchProposalResults)
        {
            SearchProposalItem? autoCompleteItem = null;

            if (this.currentRequestId == args.RequestId)
            {
                this.parseProposals(searchProposalResults, out autoCompleteItem);

                this.popup.IsOpen = true;
                // The popup is kept at least as wide as the control.
                this.popup.MinWidth = this.ActualWidth;
                this.popup.MinHeight = 0;

                if (!string.IsNullOrEmpty(searchProposalResults.autocompleteSuffix))
                {
                    int autocompleteStart = CurrentText.Length;

                    // The suffix is appended through CurrentText, so it starts no new request, and
                    // then selected; typing replaces it and UnselectedText leaves it out of the
                    // next request. For example "bea" plus "tles" shows "beatles" with "tles"
                    // selected.
                    CurrentText += searchProposalResults.autocompleteSuffix;
                    normalTextBox.Select(autocompleteStart, searchProposalResults.autocompleteSuffix.Length);
                }

                // currentProposal is set before SelectedItem so listBox_SelectionChanged sees the
                // same item and does not overwrite the text with its display text.
                currentProposal = autoCompleteItem;
                listBox.SelectedItem = autoCompleteItem;

                // A reply with no entries still shows a row naming the typed text; the special
                // entries, when enabled, keep the count above zero.
                if (((ObservableCollection<object>)dataModel.SearchProposalResultList).Count == 0)
                {
                    ((ObservableCollection<object>)dataModel.SearchProposalResultList).Add(new NoMatchesFoundProposalItem(CurrentText));
                }
            }
            else if (requestID_LaunchSearchForNextAutoCompleteItem == args.RequestId)
            {
                // The list is refilled even though the popup stays closed; without an autocomplete
                // item nothing is confirmed.
                this.parseProposals(searchProposalResults, out autoCompleteItem);

                currentProposal = autoCompleteItem;
                if (currentProposal != null)
                {
                    selectCurrentProposalDone(true);
                }
            }
        }

        private void userControl_LostFocus(object sender, RoutedEventArgs e)
        {            
            // Keeps the popup open while focus moves into the text box, list box or external
            // context menu, found through the focused element's visual ancestors; focus anywhere
            // else closes everything and runs onProposalLostFocus.
            if (FocusManager.GetFocusedElement(FocusManager.GetFocusScope(this)) is Visual)
            {
                if (BelsaTra.Utils.GUIUtils.FindVisualAncestor(FocusManager.GetFocusedElement(FocusManager.GetFocusScope(this)) as DependencyObject, o => o == normalTextBox || o == listBox || o == externalContextMenu) != null)
                    return;
            }
            resetTimerAndPendingRequestsAndClosePopup();
            onProposalLostFocus?.Invoke();
        }

        private void textBox_TextChanged(object? sender, TextChangedEventArgs e)
        {
            // Every edit, including writes through CurrentText, drops the timer and any pending
            // reply.
            this.resetTimerAndPendingRequests();

            // Only typed edits restart the timer, and not those right after Backspace or Delete
            // over a selection.
            if (!textChanging && !autoCompleteModeIsCurrentlyDisabled)
            {
                popup.IsOpen = false;
                currentProposal = null;

                // Leading spaces are trimmed through CurrentText, so this write does not re-enter
                // the branch; "  abc" becomes "abc".
                CurrentText = normalTextBox.Text.TrimStart();

                textChangeTimer.Interval = TimeSpan.FromMilliseconds(TEXT_CHANGE_TIMER_DELAY);
                textChangeTimer.Start();

                if (setProposalAsNewConcept)
                {
                    TormeraConcept.setNewTormeraConcept(new TormeraConcept_SearchTerm(CurrentText));
                }
            }

            this.IsNotEmpty = !string.IsNullOrWhiteSpace(this.normalTextBox.Text);
        }

        public void openProposalsDropdown(string text)
        {
            // Keeps the caret after the text instead of letting the focus handler, which Focus
            // raises at once, select everything.
            this.selectAllTextOnGotFocus = false;
            // Writing straight into the text box rather than through CurrentText lets
            // textBox_TextChanged treat the text as typing, so proposals are requested after the
            // timer delay.
            this.normalTextBox.Focus();
            this.normalTextBox.Clear();   
            this.normalTextBox.Text = text;
            // The caret goes to the end so further typing appends.
            this.normalTextBox.CaretIndex = text.Length;
        }

        private void resetTimerAndPendingRequests()
        {
            this.textChangeTimer.Stop();

            // Setting both ids to -1 makes any reply still in flight stale.
            this.currentRequestId = -1;
            this.requestID_LaunchSearchForNextAutoCompleteItem = -1;
        }

        private void resetTimerAndPendingRequestsAndClosePopup()
        {
            this.resetTimerAndPendingRequests();
            this.popup.IsOpen = false;

            // Also closes the external context menu when one is set.
            if (externalContextMenu != null)
            {
                externalContextMenu.closeContextMenu();
            }
        }

        private void selectCurrentProposalDone(bool selectionWasMadeInEditBox)
        {
            // Closes everything, then passes currentProposal as it stands to the selection
            // callback unless it is the no-matches row.
            this.resetTimerAndPendingRequestsAndClosePopup();

            if (!(currentProposal is NoMatchesFoundProposalItem))
            {
                if(actionOnSelectionDone is not null)
                    actionOnSelectionDone(currentProposal!, selectionWasMadeInEditBox);
            }
        }

        private void launchSearchForTheAutoCompleteItem()
        {
            // With nothing chosen yet, Enter or Tab asks for proposals at once, skipping the
            // timer, and the reply confirms its autocomplete item; otherwise the current proposal
            // is confirmed now.
            if (this.currentProposal == null)
            {
                this.requestID_LaunchSearchForNextAutoCompleteItem = this.requestNewProposals();
            }
            else
            {
                this.selectCurrentProposalDone(true);
            }
        }

        private void textBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Any key closes the external context menu.
            if (this.externalContextMenu != null)
            {
                this.externalContextMenu.closeContextMenu();
            }

            bool disableAutoCompleteMode = false;
            // Quick-add mode handles Enter and Tab itself and returns before the shared handling,
            // leaving autoCompleteModeIsCurrentlyDisabled unchanged.
            if(IS_QUICK_ADD_TRACKS)
            {
                if(e.Key == Key.Enter)
                {
                    this.selectCurrentProposalDone(false);
                    e.Handled = true;
                    return;
                }
                else if(e.Key == Key.Tab)
                {
                    if (this.popup.IsOpen && this.listBox.Items.Count > 0)
                    {
                        // A selected autocomplete suffix is accepted by moving the caret to the
                        // end, and the index is cleared so the step below lands on the first item.
                        if (normalTextBox.SelectionLength > 0)
                        {
                            normalTextBox.SelectionStart = normalTextBox.CaretIndex = normalTextBox.Text.Length;
                            this.listBox.SelectedIndex = -1;
                        }
                        // Tab cycles through the items and wraps: with 3 items, index 2 goes to 0
                        // and -1 goes to 0; the selection change then writes that item's display
                        // text.
                        this.listBox.SelectedIndex = (this.listBox.SelectedIndex + 1) % this.listBox.Items.Count;
                        e.Handled = true; // no tabbing out of textbox
                    }

                    // Without an open popup holding items, Tab is left unhandled and moves focus
                    // as usual.
                    return;
                }
            }

            if (e.Key == Key.Escape)
            {
                this.resetTimerAndPendingRequestsAndClosePopup();
            }
            else if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                this.launchSearchForTheAutoCompleteItem();
                // Handled so Tab does not move focus and Enter goes no further.
                e.Handled = true;
            }
            else if (e.Key == Key.Down || e.Key == Key.Up)
            {
                if (popup.IsOpen)
                {
                    // Focus moves to the list box so further arrows navigate it; the current
                    // position moves one step only when an item is already selected and stays
                    // between the first and last item.
                    this.listBox.Focus();
                    if (listBox.SelectedIndex > -1)
                    {
                        if (e.Key == Key.Down)
                        {
                            if (this.listBox.Items.CurrentPosition < this.listBox.Items.Count - 1)
                            {
                                listBox.Items.MoveCurrentToNext();
                            }
                        }
                        else if (e.Key == Key.Up)
                        {
                            if (this.listBox.Items.CurrentPosition > 0)
                            {
                                listBox.Items.MoveCurrentToPrevious();
                            }
                        }
                    }
                }
            }
            else if (((e.Key == Key.Delete || e.Key == Key.Back) && normalTextBox.SelectionLength > 0)
                      || (e.Key == Key.Back && this.autoCompleteModeIsCurrentlyDisabled))
            {
                // Deleting a selection, normally the autocomplete suffix, turns autocomplete off
                // so the resulting edit asks for nothing; further Backspaces keep it off.
                disableAutoCompleteMode = true;
                resetTimerAndPendingRequestsAndClosePopup();
            }
            // Any other key reaching here turns autocomplete back on before its own TextChanged
            // runs; for example after deleting "tles" from "beatles", typing "x" requests
            // proposals for "beax".
            autoCompleteModeIsCurrentlyDisabled = disableAutoCompleteMode;
        }

        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.listBox.SelectedItem != null)
            {
                SearchProposalItem? proposal = this.listBox.SelectedItem as SearchProposalItem;
                // The no-matches row is never taken as the current proposal.
                if (proposal is NoMatchesFoundProposalItem)
                {
                    return;
                }
                else if (proposal != null && currentProposal != proposal)
                {
                    // A newly selected proposal replaces the text with its display text through
                    // CurrentText, so no request follows, and the caret goes to the end.
                    currentProposal = proposal;
                    this.CurrentText = currentProposal.SearchProposal_DisplayText;
                    normalTextBox.CaretIndex = normalTextBox.Text.Length;
                }
            }
        }

        private void listBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
           // Up and Down are left to the list, and in quick-add mode Tab is too; any other key
           // released in the list sends focus back to the text box with the caret at the end, and
           // Enter or Right confirms the current proposal.
           if (e.Key == Key.Down || e.Key == Key.Up)
           {
               return;
           }
           else
           {
                if (IS_QUICK_ADD_TRACKS && e.Key == Key.Tab)
                    return;
                
                this.normalTextBox.Focus();
                this.normalTextBox.CaretIndex = normalTextBox.Text.Length;

               if (e.Key == Key.Enter || e.Key == Key.Right)
               {
                   selectCurrentProposalDone(false);
               }
           }
        }

        private void listBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.normalTextBox.Focus();
            this.normalTextBox.CaretIndex = normalTextBox.Text.Length;
            // A click confirms whatever proposal the list's selection has made current.
            this.selectCurrentProposalDone(false);
        }

        bool selectAllTextOnGotFocus = true;
        private void textBox_GotFocus(object sender, RoutedEventArgs e)
        {
            
            // Selects all text on focus only while the popup is closed and the flag allows it; the
            // selection is queued on UIDispatcher rather than done at once.
            if(selectAllTextOnGotFocus && popup.IsOpen == false)
            {
                BelsaTra.Utils.UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => {
                    normalTextBox.SelectAll(); // somehow this is not working if done immediately
                } ));
            }

            // The flag is reset on every focus, so setting it false affects only the next one.
            selectAllTextOnGotFocus = true; // reset value if it was set to false
        }

        /// <summary>
        /// Optional menu that counts as part of the control in the focus check and is closed on
        /// keys and whenever the popup closes.
        /// </summary>
        RSControls.ContextMenu_StaysOpen? externalContextMenu = null;
        public void setExternalContextMenu(RSControls.ContextMenu_StaysOpen menu)
        {
            this.externalContextMenu = menu;
        }

        private void NormalTextBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // With an external menu set, a click focuses the text box without selecting all of it.
            if (externalContextMenu != null)
            {
                selectAllTextOnGotFocus = false;
                normalTextBox.Focus();
            }
        }
    }
}
