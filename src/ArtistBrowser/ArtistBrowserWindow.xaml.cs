/*
 * A WPF window for browsing artists, albums, compilations and tracks from a data model, and for
 * turning what the user picks into wishes or searches. Picks can come from the search proposal
 * box, the artist view control, the three list views or context menus. Each of these funnels into
 * updateSelection, which rebuilds the shared selectionArtistAlbumTrack display object and
 * wishCandidateList, sets the Wish and Search buttons, and refreshes the wish button text.
 * retrieveAlbums and RetrieveCompilation switch the track view and its sort, ask the data model to
 * load, and put the artist or compilation into the window title; single artist clicks are delayed
 * through a 500 ms timer first. Closing only hides the window so PopUp can show it again, and
 * wishlist notifications only refresh the wish button text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Threading;
using BelsaTra.ArtistBrowser;
using BelsaTra.Data;
using BelsaTra.Utils;
using TormeraComponents;
using Wishlist;
using BelsaTra.RSControls;
using ManagedInterfaces;
using TD = TaskDialogInterop;

namespace CytaRo.ArtistBrowser
{
    /// <summary>
    /// Interaction logic for ArtistBrowserWindow.xaml
    /// </summary>
    public partial class ArtistBrowserWindow : TormeraIconWindow, IWishlistChangedListener
    {
        #region Members

        /// <summary>
        /// Upper limit passed to RetrieveCompilationsByGenreAndYear by both compilation filter
        /// handlers below.
        /// </summary>
        private const uint max_compilations = 1000;

        /// <summary>
        /// Title suffix for the artist or compilation last loaded; set by retrieveAlbums and
        /// RetrieveCompilation, empty when they were called with an empty name, and re-applied when
        /// the Albums tab is selected.
        /// </summary>
        string m_strSelectedArtistTitle = string.Empty;
        /// <summary>
        /// Base window title, read once from resources in the constructor; every title assignment
        /// in this class starts with it.
        /// </summary>
        string artistBrowserTitleResource = string.Empty;
        ArtistBrowserDataModelBase dataModel;

        /// <summary>
        /// Display object for the current pick, bound to the "contentProposal" panel; its getText()
        /// is also written into the search box and compared against it in
        /// TextBoxNormal_TextChanged.
        /// </summary>
        ArtistBrowserSelection selectionArtistAlbumTrack = new ArtistBrowserSelection();
        /// <summary>
        /// Items the Wish and Search buttons act on. updateSelection clears it for single picks but
        /// replaces it with a new list for multiple picks, so never hold on to a reference to it.
        /// </summary>
        List<WishableInterface> wishCandidateList = new List<WishableInterface>();

        /// <summary>
        /// Delays loading after a single pick in the artist view, so quick successive picks load
        /// only the last one.
        /// </summary>
        DispatcherTimer artistSelectionChangeTimer;

        #endregion // Members

        public ArtistBrowserWindow(ArtistBrowserDataModelBase dataModel, WishlistChangesNotifier wishlistChangesNotifier)
        {
            this.dataModel = dataModel;

            // The data model is initialized before InitializeComponent and before it becomes the
            // DataContext, so the XAML bindings are first evaluated against an initialized model.
            if (!dataModel.Is_AB_Initialized)
            {
                ((DataModelInterface)dataModel).InitializeArtistBrowserDataModel();
            }

            InitializeComponent();

            DataContext = dataModel;
            // The artist view control gets its own sub-model instead of inheriting the window's
            // DataContext.
            artistViewControl.DataContext = dataModel.ArtistViewControlModel;

            // Lets the window pick and focus an album row whenever the data model adds albums.
            dataModel.AlbumList.CollectionChanged += albumList_CollectionChanged;
            (Resources["contentProposal"] as StackPanel).DataContext = selectionArtistAlbumTrack;

            // No interval is set here; artistViewControl_ArtistSelectionChanged sets it to 500 ms
            // before each Start.
            artistSelectionChangeTimer = new DispatcherTimer();
            artistSelectionChangeTimer.Tick += ArtistSelectionChangeTimerElapsed;

            artistBrowserTitleResource = FindResource("ArtistBrowser_Title") as string;

            // Registers this window so the IWishlistChangedListener members at the end refresh the
            // wish button text.
            wishlistChangesNotifier.AddWishlistChangesListener(this);
        }

        private void albumList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions matter; removals and resets leave the album selection to the list
            // itself.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // When the current wish candidate is exactly one album, the first row is selected
                // and focused, and updateSelection is forced because the list may not yet have
                // keyboard focus.
                if (wishCandidateList.Count == 1 && wishCandidateList[0] is AlbumItem)
                {
                    albumListView.SelectedIndex = 0;
                    setFocusOnAlbumListViewSelectedItem(true);
                }
                else
                {
                    // Otherwise the first added item flagged IsALLAlbum is selected; the foreach
                    // casts every new item to AlbumItem.
                    foreach (AlbumItem item in e.NewItems)
                    {
                        if (item.IsALLAlbum)
                        {
                            albumListView.SelectedItem = item;
                            setFocusOnAlbumListViewSelectedItem(false);
                            break;
                        }
                    }
                }
            }
        }

        private void setFocusOnAlbumListViewSelectedItem(bool forceUpdateSelection)
        {
            // Runs at Background priority so the ListView has had a chance to generate containers
            // for the newly added rows before ContainerFromItem is asked for one.
            UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
             {
                 DependencyObject scope = FocusManager.GetFocusScope(albumListView);
                 FocusManager.SetFocusedElement(scope, albumListView);
                 ListBoxItem focusedItem = albumListView.ItemContainerGenerator.ContainerFromItem(albumListView.SelectedItem) as ListBoxItem;
                 // If the row's container does not exist yet, only the list itself gets focus and
                 // no selection update is forced.
                 if (focusedItem != null)
                 {
                     FocusManager.SetFocusedElement(scope, focusedItem);
                     if (forceUpdateSelection)
                     {
                         // Needed because onListSelectionChanged ignores selection changes while
                         // the list lacks keyboard focus.
                         updateSelection(albumListView.SelectedItems);
                     }
                 }
             }));
        }

        private void artistSearchProposal_NeedProposals(object sender, RoutedEventArgs e)
        {
            // The data model fills the proposal list from the text returned by UnselectedText, up
            // to the control's MaxProposalCount entries.
            dataModel.RetrieveProposals(artistSearchProposal.UnselectedText(), artistSearchProposal.MaxProposalCount);
        }

        private void artistSearchProposal_SelectionDone(object sender, RoutedEventArgs e)
        {
            // Focus moves to the Wish button first, so Enter right after a pick acts on it.
            buttonWish.Focus();

            SearchProposalItem proposalItem = artistSearchProposal.SelectedItem as SearchProposalItem;
            WishableInterface selection = null;
            if (proposalItem != null)
            {
                // Only a proposal whose ArtistBrowser_Name fuzzy-matches the current text (Compare
                // returns 0) is acted on; if the text was edited afterwards, nothing is loaded and
                // selection stays null.
                if (dataModel.FuzzyComparer.Compare(proposalItem.ArtistBrowser_Name, artistSearchProposal.Text) == 0)
                {
                    switch (proposalItem.Type)
                    {
                        // Artist pick: show the Albums tab, load that artist's albums, record the
                        // search keyword and show similar artists.
                        case ProposalType.ArtistItem:
                            tabAlbums.IsSelected = true;
                            retrieveAlbums(proposalItem.Name);
                            dataModel.ArtistViewControlModel.AddArtistSearchKeyword(artistSearchProposal.Text);
                            artistViewControl.OnSimilarArtists(artistSearchProposal.Text);
                            selection = new ArtistItem(proposalItem.Name);
                            break;
                        case ProposalType.CompilationItem:
                            tabAlbums.IsSelected = true;
                            RetrieveCompilation(proposalItem.Name);
                            // A compilation is represented as an album with an empty artist.
                            selection = new AlbumItem(proposalItem.Name, string.Empty);
                            break;
                        case ProposalType.ArtistTitleItem:
                        case ProposalType.TitleItem:
                            // A title without Details filters the track list; with Details,
                            // Details is passed as the artist to load, and SelectTrackOfArtist
                            // runs once that load is done.
                            if (string.IsNullOrEmpty(proposalItem.Details))
                            {
                                tabArtistsAndTracks.IsSelected = true;
                                dataModel.FilterTitles(proposalItem.Name);
                                this.SortListView<SortTracksByMOIcon>(trackListView, false);
                            }
                            else
                            {
                                tabAlbums.IsSelected = true;
                                retrieveAlbums(proposalItem.Details, SelectTrackOfArtist);
                            }
                            selection = new ArtistTitleItem(proposalItem.Details, proposalItem.Name);
                            break;
                    }
                }
            }
            else if (string.IsNullOrEmpty(artistSearchProposal.Text))
            {
                // An empty search box with no proposal chosen resets the data model; selection
                // stays null, so the wish candidates are left as they were.
                dataModel.Reset();
            }
            if (selection != null)
            {
                updateSelection(new List<WishableInterface>() { selection });
            }
        }

        private void SelectTrackOfArtist()
        {
            // Queued at Render priority so the title list can take the new album tracks before it
            // is searched.
            UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
            {
                SearchProposalItem proposalItem = artistSearchProposal.SelectedItem as SearchProposalItem;
                if (proposalItem != null && titleListView.ItemsSource != null)
                {
                    // Every track whose title fuzzy-matches the proposal name is selected in turn
                    // without a break, so with several matches the last one ends up selected and
                    // scrolled into view.
                    foreach (var item in titleListView.ItemsSource)
                    {
                        ArtistTitleItem at = item as ArtistTitleItem;
                        if (at != null && dataModel.FuzzyComparer.Compare(at.Title, proposalItem.Name) == 0)
                        {
                            titleListView.SelectedItem = at;
                            titleListView.ScrollIntoView(at);
                        }
                    }
                }
            }));
        }

        private void albumListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The compilation track view is never swapped out by this handler; both branches below
            // keep it.
            var tracksOfCompilationView = FindResource("viewTracksOfCompilation") as ViewBase;

            // All three sort toggles start disabled and unchecked; only the ALL-albums row turns
            // them back on.
            buttonSortByRank.IsChecked = false;
            buttonSortByRank.IsEnabled = false;

            buttonSortByNames.IsChecked = false;
            buttonSortByNames.IsEnabled = false;

            buttonSortByCollectionAndName.IsChecked = false;
            buttonSortByCollectionAndName.IsEnabled = false;

            if (albumListView.SelectedItems.Count > 1)
            {
                // With several albums selected, the binding to a single album's Tracks is dropped.
                BindingOperations.ClearBinding(titleListView, ListView.ItemsSourceProperty);
                if (titleListView.View != tracksOfCompilationView)
                {
                    titleListView.View = FindResource("viewTracksOfAllAlbums") as ViewBase;
                }
            }
            else
            {
                // With one album, the track list is bound by ElementName to the selected album's
                // Tracks, so it follows later selection changes by itself.
                Binding bindTracksOfAlbum = new Binding("SelectedItem.Tracks");
                bindTracksOfAlbum.ElementName = albumListView.Name;
                titleListView.SetBinding(ItemsControl.ItemsSourceProperty, bindTracksOfAlbum);

                if (titleListView.View != tracksOfCompilationView)
                {
                    // The ALL row shows the combined track view, checks the rank toggle and sorts
                    // by hit rank; a normal album is sorted by track sequence number.
                    if (albumListView.SelectedItem is AlbumItem && (albumListView.SelectedItem as AlbumItem).IsALLAlbum)
                    {
                        titleListView.View = FindResource("viewTracksOfAllAlbums") as ViewBase;
                        buttonSortByRank.IsEnabled = true;
                        buttonSortByRank.IsChecked = true;
                        buttonSortByNames.IsEnabled = true;
                        buttonSortByCollectionAndName.IsEnabled = true;
                        this.SortListView<SortTracksByHitRank>(titleListView, false);
                    }
                    else
                    {
                        titleListView.View = FindResource("viewTracksOfAlbum") as ViewBase;
                        this.SortListView<SortTitlesOfAlbumBySequenceNumber>(titleListView, false);
                    }
                }
            }
            // Called last, after the track list has been rebound for the new album selection.
            onListSelectionChanged(albumListView);
        }
        private void trackListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            onListSelectionChanged(trackListView);
        }

        private void titleListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            onListSelectionChanged(titleListView);
        }

        private void onListSelectionChanged(ListBox listBox)
        {
            // Changes while the list lacks keyboard focus, such as selections set from code while
            // focus is elsewhere, leave wishCandidateList and the buttons as they are.
            if (listBox.IsKeyboardFocusWithin)
            {
                updateSelection(listBox.SelectedItems);
            }
        }

        private void switchToAlbumPictureView_Click(object sender, RoutedEventArgs e)
        {
            var albumPictureDataTemplate = FindResource("AlbumItemCoverDataTemplate") as DataTemplate;
            // The album list is already in picture mode when it has no View and uses the cover
            // template; clicking then only keeps the toggle checked, so the two toggles act like a
            // radio pair.
            if (albumListView.View == null && albumListView.ItemTemplate == albumPictureDataTemplate)
            {
                switchToAlbumPictureView.IsChecked = true;
            }
            else
            {
                switchToAlbumNameView.IsChecked = false;
                // The View must be cleared for ItemTemplate to be used; the name toggle is
                // unchecked to keep the pair exclusive.
                albumListView.View = null;
                albumListView.ItemTemplate = (DataTemplate)albumPictureDataTemplate;
                albumListView.ItemContainerStyle = FindResource("Unskinned_ListViewItemWithOverridedColors") as Style;
            }
        }

        private void switchToAlbumNameView_Click(object sender, RoutedEventArgs e)
        {
            var albumNameView = FindResource("viewAlbumNames") as ViewBase;
            // Clicking the already active name view only re-checks the toggle.
            if (albumListView.View == albumNameView)
            {
                switchToAlbumNameView.IsChecked = true;
            }
            else
            {
                // The ItemTemplate is cleared before the GridView is set, the reverse of the
                // picture-view switch.
                albumListView.ItemTemplate = null;
                albumListView.View = albumNameView;
                switchToAlbumPictureView.IsChecked = false;
                albumListView.ItemContainerStyle = FindResource("Unskinned_ListViewItemWithOverridedColors") as Style;
            }
        }

        private void UpdateTextOnWishButton()
        {
            string tag = "ArtistBrowser_Wish";
            bool toWish = true;     // we set the item state to wished or not wished

            // Empty candidates keep the generic "ArtistBrowser_Wish" text; otherwise toWish starts
            // false and becomes true as soon as one item is not wished.
            if (wishCandidateList.Count > 0)
            {
                // retrieve wished state from items
                // default: state = false   ---> toWish = true
                toWish = false;
                foreach (var item in wishCandidateList)
                {
                    // Each item's IsWished is refreshed from the data model before it is read; the
                    // loop stops at the first unwished item, so later items are not refreshed.
                    dataModel.updateWishState(item);

                    if (!item.IsWished)
                    {
                        toWish = true;
                        break;
                    }
                }

                // Only the first item's type picks the noun, and the count picks singular or
                // plural. Example: two AlbumItems, the first wished and the second not, gives
                // toWish true and the tag "WishBtn_WishAlbums".
                var firstObject = wishCandidateList[0];
                bool isMultiple = wishCandidateList.Count > 1;
                if (firstObject is ArtistItem)
                {
                    if (isMultiple)
                    {
                        tag = toWish ? "WishBtn_WishArtists" : "WishBtn_UnWishArtists";
                    }
                    else
                    {
                        tag = toWish ? "WishBtn_WishArtist" : "WishBtn_UnWishArtist";
                    }
                }
                else if (firstObject is AlbumItem)
                {
                    if (isMultiple)
                    {
                        tag = toWish ? "WishBtn_WishAlbums" : "WishBtn_UnWishAlbums";
                    }
                    else
                    {
                        tag = toWish ? "WishBtn_WishAlbum" : "WishBtn_UnWishAlbum";
                    }
                }
                else if (firstObject is ArtistTitleItem)
                {
                    if (isMultiple)
                    {
                        tag = toWish ? "WishBtn_WishTracks" : "WishBtn_UnWishTracks";
                    }
                    else
                    {
                        tag = toWish ? "WishBtn_WishTrack" : "WishBtn_UnWishTrack"; ;
                    }
                }
            }
            // The tag is looked up in the window resources, with an empty string as the third
            // argument.
            textOnWishButton.Text = (string)GenUtils.GetResource(Resources, tag, "");
        }

        private void buttonWish_Click(object sender, RoutedEventArgs e)
        {
            triggerWishOnCurrentSelection();
        }

        private void triggerWishOnCurrentSelection()
        {
            // The data model receives the whole candidate list; with no candidates both buttons
            // are disabled instead.
            if (wishCandidateList.Count > 0)
            {
                dataModel.TriggerWishes(wishCandidateList);
            }
            else
            {
                enableWishButton(false);
                enableSearchButton(false);
            }
        }

        private void enableWishButton(bool enable)
        {
            buttonWish.IsEnabled = enable;
        }

        private void enableSearchButton(bool enable)
        {
            buttonSearch.IsEnabled = enable;
        }

        // xamlization: window does not know which item has been added or removed, so reset old values and generate selection from the new ones
        private void updateSelection(IList selectedObjects)
        {
            // Despite its name, removedItems holds every WishableInterface in the new selection;
            // entries of other types are dropped. When none are left, the previous selection,
            // candidates and button states are kept.
            List<WishableInterface> removedItems = selectedObjects.OfType<WishableInterface>().ToList();

            if (removedItems.Count == 0)
            {
                return;
            }

            // The display object is cleared first, so only the fields for the new pick stay set.
            selectionArtistAlbumTrack.Artist = string.Empty;
            selectionArtistAlbumTrack.Album = string.Empty;
            selectionArtistAlbumTrack.Track = string.Empty;

            wishCandidateList.Clear();

            WishableInterface firstSelectedObject = removedItems[0];
            if (removedItems.Count == 1)
            {
                if (firstSelectedObject is ArtistItem)
                {
                    selectionArtistAlbumTrack.Artist = (firstSelectedObject as ArtistItem).Artist;
                }
                else if (firstSelectedObject is AlbumItem)
                {
                    selectionArtistAlbumTrack.Artist = (firstSelectedObject as AlbumItem).Artist;
                    // The ALL row turns into an ArtistItem candidate for the whole artist and
                    // leaves Album empty; the Search button stays off because firstSelectedObject
                    // is still an AlbumItem.
                    if ((firstSelectedObject as AlbumItem).IsALLAlbum)
                    {
                        // Select all albums of the artist
                        wishCandidateList.Add(new ArtistItem((firstSelectedObject as AlbumItem).Artist));
                    }
                    else
                    {
                        selectionArtistAlbumTrack.Album = (firstSelectedObject as AlbumItem).Album;
                    }
                }
                else if (firstSelectedObject is ArtistTitleItem)
                {
                    selectionArtistAlbumTrack.Artist = (firstSelectedObject as ArtistTitleItem).Artist;
                    selectionArtistAlbumTrack.Track = (firstSelectedObject as ArtistTitleItem).Title;
                }

                // In all other single cases the selected object itself is the only candidate.
                if (wishCandidateList.Count == 0)
                {
                    // according to selection change, the search button might be active, which loses its action in this case!
                    wishCandidateList.Add(firstSelectedObject);
                }
            }
            else
            {
                // With several items, only the field matching the first item's type is set, to a
                // "various" resource text.
                if (firstSelectedObject is ArtistItem)
                {
                    selectionArtistAlbumTrack.Artist = FindResource("ArtistBrowser_VariousArtists") as string;
                }
                else if (firstSelectedObject is AlbumItem)
                {
                    selectionArtistAlbumTrack.Album = FindResource("ArtistBrowser_VariousAlbums") as string;
                }
                else if (firstSelectedObject is ArtistTitleItem)
                {
                    selectionArtistAlbumTrack.Track = FindResource("ArtistBrowser_VariousTracks") as string;
                }

                // ALL rows are dropped from multiple picks. Example: the ALL row plus two albums
                // gives two candidates.
                wishCandidateList = removedItems.Where(item => !(item is AlbumItem && (item as AlbumItem).IsALLAlbum)).ToList();
            }

            // This text matches getText(), so TextBoxNormal_TextChanged does not disable the
            // buttons for it; the buttons are set again right after in any case.
            artistSearchProposal.Text = selectionArtistAlbumTrack.getText();

            // activate search button if item is in search domain
            enableWishButton(wishCandidateList.Count > 0);
            // Search needs exactly one candidate and a first selected object that is an artist or
            // a track; album picks, including the ALL row, are never searchable.
            enableSearchButton(wishCandidateList.Count == 1 && (firstSelectedObject is ArtistItem || firstSelectedObject is ArtistTitleItem));

            // Refresh the wish button's  text
            UpdateTextOnWishButton();
        }

        private void artistViewControl_ArtistSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // All four "multiple selection" hints are hidden first, and only the matching pair is
            // shown again below.
            textBlockMultiArtistInAlbums.Visibility = Visibility.Collapsed;
            textBlockMultiArtistInTracks.Visibility = Visibility.Collapsed;
            textBlockMultiAlbumsInTracks.Visibility = Visibility.Collapsed;
            textBlockMultiAlbumsInAlbums.Visibility = Visibility.Collapsed;

            // Only selection changes coming from a ListBox inside the artist view are handled.
            if (e.OriginalSource is ListBox)
            {
                // Stopping the timer drops any delayed load from an earlier single pick.
                artistSelectionChangeTimer.Stop();
                ListBox selectionChangedOriginator = e.OriginalSource as ListBox;

                // Update current object/selection in the window's members after changing the selection
                updateSelection(selectionChangedOriginator.SelectedItems);

                // Several artists load albums for an empty artist name; several compilations load
                // an empty compilation with Wish disabled. Search is disabled for both.
                if (wishCandidateList.Count > 1)
                {
                    enableSearchButton(false);

                    if (wishCandidateList[0] is ArtistItem)
                    {
                        textBlockMultiArtistInAlbums.Visibility = Visibility.Visible;
                        textBlockMultiArtistInTracks.Visibility = Visibility.Visible;
                        retrieveAlbums(string.Empty);
                    }
                    else if (wishCandidateList[0] is AlbumItem)
                    {
                        textBlockMultiAlbumsInTracks.Visibility = Visibility.Visible;
                        textBlockMultiAlbumsInAlbums.Visibility = Visibility.Visible;
                        enableWishButton(false);
                        RetrieveCompilation(string.Empty);
                    }
                }
                else if (wishCandidateList.Count == 1)
                {
                    // A single compilation can't be wished from the button; in both single cases
                    // the Albums tab is shown and loading waits 500 ms, restarting on each new
                    // pick.
                    if (wishCandidateList[0] is AlbumItem)
                    {
                        enableWishButton(false);
                    }
                    tabAlbums.IsSelected = true;
                    artistSelectionChangeTimer.Interval = TimeSpan.FromMilliseconds(500.0);
                    artistSelectionChangeTimer.Start();
                }
            }
        }

        private void ArtistSelectionChangeTimerElapsed(object sender, EventArgs e)
        {
            // Stopped first so the timer fires once per Start.
            artistSelectionChangeTimer.Stop();
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(OnArtistSelectionChangeTimerElapsed));
        }

        private void OnArtistSelectionChangeTimerElapsed()
        {
            // The item is read when the timer fires, not when it started, so the load always
            // follows the current selection of the active list.
            var item = artistViewControl.GetCurrentlyActiveList().SelectedItem;
            if (item is ArtistItem)
            {
                retrieveAlbums((item as ArtistItem).Artist);
            }
            else if (item is AlbumItem)
            {
                RetrieveCompilation((item as AlbumItem).Album);
            }
        }

        private void artistViewControl_GenreSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is ComboBox)
            {
                ComboBox selectionChangedOriginator = e.OriginalSource as ComboBox;
                // A cleared ComboBox (SelectedItem null) triggers no load.
                if (selectionChangedOriginator.SelectedItem != null)
                {
                    ArtistViewControlDataModelBase artistViewDataModel = artistViewControl.DataContext as ArtistViewControlDataModelBase;
                    artistViewDataModel.RetrieveArtistsByGenre(selectionChangedOriginator.SelectedItem as GenreItem);
                }
            }
        }

        private void artistViewControl_CompilationsGenreSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is ComboBox)
            {
                ComboBox selectionChangedOriginator = e.OriginalSource as ComboBox;
                if (selectionChangedOriginator.SelectedItem != null)
                {
                    ArtistViewControlDataModelBase artistViewDataModel = artistViewControl.DataContext as ArtistViewControlDataModelBase;
                    // The new genre is combined with the model's current SelectedYear, and results
                    // are capped at max_compilations.
                    artistViewDataModel.RetrieveCompilationsByGenreAndYear(selectionChangedOriginator.SelectedItem as GenreItem, artistViewDataModel.SelectedYear, max_compilations);
                }
            }
        }

        private void artistViewControl_CompilationYearsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is ComboBox)
            {
                ComboBox selectionChangedOriginator = e.OriginalSource as ComboBox;
                if (selectionChangedOriginator.SelectedItem != null)
                {
                    ArtistViewControlDataModelBase artistViewDataModel = artistViewControl.DataContext as ArtistViewControlDataModelBase;
                    // Both filters are read from the model's SelectedCompilationGenre and
                    // SelectedYear, not from the ComboBox item, so those properties must already
                    // hold the new choice when this handler runs.
                    artistViewDataModel.RetrieveCompilationsByGenreAndYear(artistViewDataModel.SelectedCompilationGenre, artistViewDataModel.SelectedYear, max_compilations);
                }
            }
        }

        private void artistViewControl_RetrieveSimilarArtists(object sender, RoutedEventArgs e)
        {
            // The event carries the selected artists as its OriginalSource; each one's ToString()
            // becomes the name sent to the model.
            if (e.OriginalSource is IList)
            {
                IList selectedArtists = e.OriginalSource as IList;
                List<string> stringSelectedArtists = new List<string>(selectedArtists.Count);
                foreach (var obj in selectedArtists)
                {
                    stringSelectedArtists.Add(obj.ToString());
                }

                ArtistViewControlDataModelBase artistViewDataModel = artistViewControl.DataContext as ArtistViewControlDataModelBase;
                artistViewDataModel.RetrieveSimilarArtists(stringSelectedArtists);
            }
        }

        private void artistViewControl_RefreshMusicCollection(object sender, RoutedEventArgs e)
        {
            dataModel.RefreshMusicCollection();
        }

        private void retrieveAlbums(string artist, Action actionAfterRetrieve = null)
        {
            // The combined track view and hit-rank sort are set before loading; SortListView acts
            // on the default view of whatever ItemsSource the list has at that moment.
            titleListView.View = FindResource("viewTracksOfAllAlbums") as ViewBase;
            this.SortListView<SortTracksByHitRank>(titleListView, false);

            // actionAfterRetrieve is handed to the data model; SelectTrackOfArtist is the callback
            // passed in from the proposal path.
            dataModel.retrieveAlbums(artist, actionAfterRetrieve);

            this.SortListView<SortAlbumsByYear>(albumListView, false);
            // A non-empty artist is formatted into the ArtistBrowser_ArtistTitle resource and
            // appended to the base title; an empty name (used for multiple artists) leaves only
            // the base title.
            if (!string.IsNullOrEmpty(artist))
            {
                m_strSelectedArtistTitle = string.Format(FindResource("ArtistBrowser_ArtistTitle") as string, artist);
            }
            else
            {
                m_strSelectedArtistTitle = string.Empty;
            }
            Title = artistBrowserTitleResource + m_strSelectedArtistTitle;
        }

        private void RetrieveCompilation(string compilation)
        {
            titleListView.View = FindResource("viewTracksOfCompilation") as ViewBase;
            // Sorting is removed from the compilation track list, so its tracks keep the order the
            // model provides.
            ListCollectionView view = CollectionViewSource.GetDefaultView(titleListView.ItemsSource) as ListCollectionView;
            if (view != null)
            {
                view.SortDescriptions.Clear();
                view.CustomSort = null;
            }
            dataModel.RetrieveCompilation(compilation);

            // Albums are sorted by year and the title is built the same way as in retrieveAlbums.
            this.SortListView<SortAlbumsByYear>(albumListView, false);
            if (!string.IsNullOrEmpty(compilation))
            {
                m_strSelectedArtistTitle = string.Format(FindResource("ArtistBrowser_ArtistTitle") as string, compilation);
            }
            else
            {
                m_strSelectedArtistTitle = string.Empty;
            }
            Title = artistBrowserTitleResource + m_strSelectedArtistTitle;
        }

        private void buttonSearch_Click(object sender, RoutedEventArgs e)
        {
            // Search only runs for exactly one candidate, matching the rule that enables the
            // button.
            if (wishCandidateList.Count == 1)
            {
                dataModel.triggerSearch(wishCandidateList[0]);
            }
        }

        private void ArtistColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            // Clicking a column header whose sort is already active flips its direction; a
            // different header installs its own sort.
            this.SortListView<SortTracksByArtist>(trackListView, true);
        }

        private void TrackColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            this.SortListView<SortTracksByTitle>(trackListView, true);
        }

        private void DBIconColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            this.SortListView<SortTracksByDBIcon>(trackListView, true);
        }

        private void MOIconColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            this.SortListView<SortTracksByMOIcon>(trackListView, true);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The title starts without an artist suffix, and the track list starts with its
            // SortTracksByMOIcon sort.
            Title = artistBrowserTitleResource;
            this.SortListView<SortTracksByMOIcon>(trackListView, false);
        }

        private void AlbumColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            this.SortListView<SortAlbumsByName>(albumListView, true);
        }

        private void YearColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            // retrieveAlbums already installs SortAlbumsByYear, so the first Year click after a
            // load flips the direction.
            this.SortListView<SortAlbumsByYear>(albumListView, true);
        }

        private void SortListView<T>(System.Windows.Controls.ListView listView, bool switchSortDirection) where T : CustomSort, new()
        {
            // Works on the ItemsSource's default collection view; with no source, or a view that
            // is not a ListCollectionView, nothing happens.
            ListCollectionView view = CollectionViewSource.GetDefaultView(listView.ItemsSource) as ListCollectionView;
            if (view != null)
            {
                // When the same sort type is already in place, it is kept and only flipped if
                // asked; otherwise SortDescriptions are cleared and a new T with its default
                // direction replaces the old sort.
                if (view.CustomSort is T)
                {
                    if (switchSortDirection)
                    {
                        CustomSort customSort = view.CustomSort as CustomSort;
                        customSort.SwitchSortDirection();
                    }
                }
                else
                {
                    view.SortDescriptions.Clear();
                    view.CustomSort = new T();
                }
                // Refresh always runs, so items changed since the last sort are ordered again.
                view.Refresh();
            }
        }

        private void TitleColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            this.SortListView<SortTracksByTitle>(titleListView, true);
        }

        private void menuItemWish_Click(object sender, RoutedEventArgs e)
        {
            // The list is found through the menu: MenuItem, then its ContextMenu parent, then that
            // menu's PlacementTarget.
            ListBox listBox = null;
            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                ContextMenu contextMenu = menuItem.Parent as ContextMenu;
                if (contextMenu != null)
                {
                    listBox = contextMenu.PlacementTarget as ListBox;
                }
            }

            if (listBox != null)
            {
                // Unlike the list's own selection handler, this updates the selection even when
                // the list lacks keyboard focus, and then wishes it.
                updateSelection(listBox.SelectedItems);
                triggerWishOnCurrentSelection();
            }
        }

        private void menuItemSearch_Click(object sender, RoutedEventArgs e)
        {
            ListBox listBox = null;
            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                ContextMenu contextMenu = menuItem.Parent as ContextMenu;
                if (contextMenu != null)
                {
                    listBox = contextMenu.PlacementTarget as ListBox;
                }
            }

            // Search needs exactly one selected row and passes that row itself, not
            // wishCandidateList.
            if (listBox != null && listBox.SelectedItems.Count == 1)
            {
                dataModel.triggerSearch(listBox.SelectedItem);
            }
        }

        private void menuItemBrowseArtist_Click(object sender, RoutedEventArgs e)
        {
            ListBox listBox = null;
            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                ContextMenu contextMenu = menuItem.Parent as ContextMenu;
                if (contextMenu != null)
                {
                    listBox = contextMenu.PlacementTarget as ListBox;
                }
            }
            // Only the track list offers this; the track's artist becomes the selection and its
            // albums are loaded on the Albums tab.
            if (listBox == trackListView)
            {
                ArtistTitleItem item = listBox.SelectedItem as ArtistTitleItem;
                if (item != null && !string.IsNullOrEmpty(item.Artist))
                {
                    updateSelection(new List<WishableInterface> { new ArtistItem(item.Artist) });
                    tabAlbums.IsSelected = true;
                    retrieveAlbums(item.Artist);
                }
            }
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            ContextMenu contextMenu = sender as ContextMenu;
            // Menu items are matched by Uid; every entry in Items is cast to MenuItem.
            ListBox listBox = contextMenu.PlacementTarget as ListBox;

            if (listBox != null)
            {
                foreach (MenuItem menuItem in contextMenu.Items)
                {
                    if (menuItem.Uid == "menuItemSearch")
                    {
                        // Search is hidden for the album list. On the compilations tab it is shown
                        // but disabled for the compilation list, and enabled for one selected
                        // title. Other lists on that tab keep whatever state the item had before.
                        if (listBox == albumListView)
                        {
                            menuItem.Visibility = Visibility.Collapsed;
                        }
                        else if (artistViewControl.tabCompilations.IsSelected)
                        {
                            if (artistViewControl.GetCurrentlyActiveList() == artistViewControl.listCompilations)
                            {
                                menuItem.Visibility = Visibility.Visible;
                                menuItem.IsEnabled = false;
                            }
                            if (listBox == titleListView)
                            {
                                menuItem.Visibility = Visibility.Visible;
                                menuItem.IsEnabled = (listBox.SelectedItems.Count == 1) ? true : false;
                            }
                        }
                        else
                        {
                            menuItem.Visibility = Visibility.Visible;
                            menuItem.IsEnabled = (listBox.SelectedItems.Count == 1) ? true : false;
                        }
                    }
                    else if (menuItem.Uid == "menuItemWish")
                    {
                        if (listBox == albumListView)
                        {
                            // A single ALL row shows "add" but disabled. Otherwise the header says
                            // "remove" unless a selected non-ALL album is not yet wished.
                            if (listBox.SelectedItems.Count == 1 && (listBox.SelectedItem as AlbumItem).IsALLAlbum)
                            {
                                menuItem.Header = Resources["ArtistBrowser_AddWishes"];
                                menuItem.IsEnabled = false;
                            }
                            else
                            {
                                menuItem.IsEnabled = true;
                                menuItem.Header = Resources["ArtistBrowser_RemoveWishes"];

                                foreach (AlbumItem item in listBox.SelectedItems)
                                {
                                    if (!item.IsWished && !item.IsALLAlbum)
                                    {
                                        menuItem.Header = Resources["ArtistBrowser_AddWishes"];
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On the compilations tab, title and track lists are always enabled;
                            // the compilation list is enabled only when every selected album is
                            // wished, since the loop stops at the first unwished one.
                            if (artistViewControl.tabCompilations.IsSelected)
                            {
                                if (listBox == titleListView || listBox == trackListView)
                                {
                                    menuItem.IsEnabled = true;
                                }
                                else if (artistViewControl.GetCurrentlyActiveList() == artistViewControl.listCompilations)
                                {
                                    foreach (AlbumItem item in listBox.SelectedItems)
                                    {
                                        if (item.IsWished)
                                        {
                                            menuItem.IsEnabled = true;
                                        }
                                        else
                                        {
                                            menuItem.IsEnabled = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                menuItem.IsEnabled = true;
                            }
                            menuItem.Header = Resources["ArtistBrowser_RemoveWishes"];

                            // The header is "remove" only when every selected item is already
                            // wished; null entries are skipped.
                            foreach (WishableInterface item in listBox.SelectedItems)
                            {
                                if (item != null && !item.IsWished)
                                {
                                    menuItem.Header = Resources["ArtistBrowser_AddWishes"];
                                    break;
                                }
                            }
                        }
                    }
                    else if (menuItem.Uid == "menuItemBrowseArtist")
                    {
                        if (listBox == trackListView)
                        {
                            menuItem.Visibility = Visibility.Visible;
                            // Browse artist is enabled for one selected track that has a non-empty
                            // artist.
                            menuItem.IsEnabled = (listBox.SelectedItems.Count == 1 && listBox.SelectedItem is ArtistTitleItem && !string.IsNullOrEmpty((listBox.SelectedItem as ArtistTitleItem).Artist)) ? true : false;
                        }
                        else
                        {
                            menuItem.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        private void context_MenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView != null)
            {
                // Marking the event handled stops the menu from opening on a ListView with nothing
                // selected.
                if (listView.SelectedItems.Count == 0)
                {
                    e.Handled = true;
                }
            }
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled and the window is hidden, so the same instance and its state
            // survive for the next PopUp.
            e.Cancel = true;
            this.Hide();
        }
        private void artistViewControl_ArtistsDoubleClicked(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is ArtistItem || e.OriginalSource is AlbumItem)
            {
                // Only artist or album double-clicks wish; the call is queued rather than run
                // inline, so it runs after the current event finishes.
                UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(triggerWishOnCurrentSelection));
            }
        }

        private void listViewItem_MousDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject original_src = e.OriginalSource as DependencyObject;
            // Walks up the visual tree to the enclosing ListViewItem; double-clicks on headers,
            // scrollbars or empty space find none and do nothing.
            while (original_src != null && !(original_src is System.Windows.Controls.ListViewItem))
            {
                original_src = VisualTreeHelper.GetParent(original_src);
            }

            if (original_src != null)
            {
                UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(triggerWishOnCurrentSelection));
            }
        }

        private void TabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from inner ListViews and ComboBoxes, so only events
            // raised by a TabControl itself are handled here.
            if (e.Source is TabControl)
            {
                if (tabArtistsAndTracks.IsSelected)
                {
                    Title = artistBrowserTitleResource;
                }
                else if (tabAlbums.IsSelected)
                {
                    Title = artistBrowserTitleResource + m_strSelectedArtistTitle;
                    // Returning to the Albums tab with the ALL row selected turns the sort toggles
                    // back on and re-applies the hit-rank sort.
                    if (albumListView.SelectedItem != null && (albumListView.SelectedItem as AlbumItem).IsALLAlbum)
                    {
                        buttonSortByRank.IsEnabled = true;
                        buttonSortByRank.IsChecked = true;
                        buttonSortByNames.IsEnabled = true;
                        buttonSortByCollectionAndName.IsEnabled = true;
                        this.SortListView<SortTracksByHitRank>(titleListView, false);
                    }
                }
            }
        }

        private void albumListView_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // after resize of listView, treat AutoStretchColumn to shrink a little
            if (e.ViewportHeightChange != 0)
            {
                var albumNameView = FindResource("viewAlbumNames") as ViewBase;
                if (albumListView.View == albumNameView)
                {
                    GridView gridView = albumListView.View as GridView;
                    if (gridView != null)
                    {
                        foreach (GridViewColumn column in gridView.Columns)
                        {
                            if (column is AutoStretchColumn)
                            {
                                column.Width = double.NaN; // setter will act as Refresh!
                            }
                        }
                    }
                }
            }
        }

        private void sortByRank_Click(object sender, RoutedEventArgs e)
        {
            // The clicked toggle is forced back to checked, so clicking the active one can't
            // uncheck it.
            buttonSortByRank.IsChecked = true;

            bool bSort = false;

            if (buttonSortByNames.IsChecked != null && buttonSortByNames.IsChecked.Value == true)
            {
                buttonSortByNames.IsChecked = false;
                bSort = true;
            }
            if (buttonSortByCollectionAndName.IsChecked != null && buttonSortByCollectionAndName.IsChecked.Value == true)
            {
                buttonSortByCollectionAndName.IsChecked = false;
                bSort = true;
            }

            // The list is re-sorted only if another toggle was checked. Example: with Names
            // active, clicking Rank unchecks Names and sorts by hit rank; clicking Rank again does
            // nothing.
            if (bSort)
            {
                this.SortListView<SortTracksByHitRank>(titleListView, false);
            }
        }

        private void sortByNames_Click(object sender, RoutedEventArgs e)
        {
            buttonSortByNames.IsChecked = true;

            bool bSort = false;

            if (buttonSortByRank.IsChecked != null && buttonSortByRank.IsChecked.Value == true)
            {
                buttonSortByRank.IsChecked = false;
                bSort = true;
            }
            if (buttonSortByCollectionAndName.IsChecked != null && buttonSortByCollectionAndName.IsChecked.Value == true)
            {
                buttonSortByCollectionAndName.IsChecked = false;
                bSort = true;
            }

            if (bSort)
            {
                // Names uses SortTracksByTitle; as with the other toggles, no re-sort happens if
                // it was already the active one.
                this.SortListView<SortTracksByTitle>(titleListView, false);
            }
        }

        private void buttonSortByCollectionAndName_Click(object sender, RoutedEventArgs e)
        {
            buttonSortByCollectionAndName.IsChecked = true;

            bool bSort = false;

            if (buttonSortByRank.IsChecked != null && buttonSortByRank.IsChecked.Value == true)
            {
                buttonSortByRank.IsChecked = false;
                bSort = true;
            }
            if (buttonSortByNames.IsChecked != null && buttonSortByNames.IsChecked.Value == true)
            {
                buttonSortByNames.IsChecked = false;
                bSort = true;
            }

            if (bSort)
            {
                // The third toggle installs SortTracksByMOIconAndAlphabet.
                this.SortListView<SortTracksByMOIconAndAlphabet>(titleListView, false);
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel hides the window, the same way closing does.
            this.Hide();
        }

        public void PopUp()
        {
            Show();
            WindowState = System.Windows.WindowState.Normal;
            Focus();
            Activate();
            // Briefly making the window Topmost and then clearing it again brings it to the front
            // without leaving it above other windows.
            Topmost = true;
            Topmost = false;

            // Keyboard focus ends in the proposal control's inner text box, whose TextChanged
            // handler is attached here.
            artistSearchProposal.Focus();
            WPFInfoTextBox proposal = artistSearchProposal.InfoTextBoxControl;
            if (proposal != null)
            {
                proposal.TextBoxNormal.Focus();
                proposal.TextBoxNormal.TextChanged += TextBoxNormal_TextChanged;
            }
        }

        private void TextBoxNormal_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The comparison ignores case (third argument true), so only real edits that no longer
            // match the shown selection disable Wish and Search.
            if (string.Compare(artistSearchProposal.Text, selectionArtistAlbumTrack.getText(), true) != 0)
            {
                // disable search button whenever the user has changed the search text himself
                enableWishButton(false);
                enableSearchButton(false);
            }
        }

        public void SetDefaultActionBasedOnTab(ETabButtonsSelection tab)
        {
            // Enter triggers Wish on the MusicStore tab and Search on the SSDB tab; other tab
            // values leave both IsDefault settings as they are.
            if (tab == ETabButtonsSelection.ETabButtonsSelection_MusicStore)
            {
                buttonSearch.IsDefault = false;
                buttonWish.IsDefault = true;
            }
            else if (tab == ETabButtonsSelection.ETabButtonsSelection_SSDB)
            {
                buttonWish.IsDefault = false;
                buttonSearch.IsDefault = true;
            }
        }

        void IWishlistChangedListener.UpdateAfterWishlistChanged()
        {
            // Each wishlist notification only refreshes the button text, which re-reads the
            // candidates' wish state from the data model.
            UpdateTextOnWishButton();
        }

        void IWishlistChangedListener.onWishesAdded(IEnumerable<WishItem> addedWishes)
        {
            UpdateTextOnWishButton();
        }

        void IWishlistChangedListener.onWishesRemoved(IEnumerable<WishItem> removedWishes)
        {
            UpdateTextOnWishButton();
        }
    }
}
