/*
 * Hosts six tabbed artist lists and turns their UI activity into direct routed events that the
 * owner of the control subscribes to. Data reaches the lists through dependency properties. Their
 * change callbacks copy each new value to the matching list, and all six lists share one
 * ArtistContextMenu. Selection changes, tab clicks, combo changes, clicks and double clicks are
 * re-raised as selection, genre, compilation, click or double-click events. The Similar Artists
 * command and OnSimilarArtists raise RetrieveSimilarArtists and then show the similar tab. When
 * the DataContext is an ArtistViewControlDataModelBase, it feeds the likelihood converters and
 * receives search keywords on clicks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections;
using BelsaTra.ArtistBrowser;
using BelsaTra.Utils;

namespace CytaRo.ArtistBrowser
{
  /// <summary>
  /// Interaction logic for ArtistViewUserControl.xaml
  /// </summary>
  public partial class ArtistViewUserControl : UserControl
  {
    /// <summary>
    /// The only instance of this command. The constructor binds it to the execute and can-execute
    /// handlers below, and callers reach it through the SimilarArtistsCommand property.
    /// </summary>
    private RoutedCommand similarArtistsCommand = new RoutedCommand();

    #region Constructor

    /// <summary>
    /// Builds the visual tree first, then binds the Similar Artists command on this control and
    /// finally sorts the music collection list by its Artist property. Because the binding sits on
    /// the control, the command reaches these handlers when any element inside the control invokes
    /// it.
    /// </summary>
    public ArtistViewUserControl()
    {
      using (ScopedTraceNETSafe scopedTraceNET = new ScopedTraceNETSafe("ArtistViewUserControl.ArtistViewUserControl", this))
      {
        using (ScopedTraceNETSafe scopedTraceNetInitialize = new ScopedTraceNETSafe("ArtistViewUserControl.InitializeComponent", this))    
        {    
          using (ScopedTraceNETSafe scopedTraceNET2 = new ScopedTraceNETSafe("InitializeComponent", this)) {
            // InitializeComponent creates the named lists and tabs. The sort below uses
            // listMusicCollection, so this call has to come before it.
            InitializeComponent();
          }
        }
      
        // set up the custom commands
        this.CommandBindings.Add(new CommandBinding(similarArtistsCommand,
                                                    OnExecuteSimilarArtistsCommand,
                                                    OnCanExecuteSimilarArtistsCommand));
        
        // sort the music collection by artist
        this.listMusicCollection.Items.SortDescriptions.Add(new SortDescription("Artist", ListSortDirection.Ascending));
      }
    }
    #endregion

    #region Custom commands

    /// <summary>
    /// Elements must use this exact instance to reach the handlers bound in the constructor. A
    /// separately created RoutedCommand would not match the binding.
    /// </summary>
    public RoutedCommand SimilarArtistsCommand
    {
      get { return similarArtistsCommand;  }
    }

    // Can the SimilarArtist command be executed?
    void OnCanExecuteSimilarArtistsCommand(object sender, CanExecuteRoutedEventArgs e)
    {
      // Starts as false, so any parameter that is not an IList leaves the command disabled,
      // including null or a single artist object.
      e.CanExecute = false;
      if(e.Parameter is IList)
      {
        IList list = (e.Parameter as IList);
        // The command is enabled only for a non-empty list. A selection of two artists gives Count
        // 2 and true, while an empty selection gives false.
        e.CanExecute = (list.Count != 0);
      }
      // Marks the query as answered so it stops routing further up the tree.
      e.Handled = true;
    }

    // Call the SimilarArtists event on the artist(s)
    void OnExecuteSimilarArtistsCommand(object sender, ExecutedRoutedEventArgs e)
    {
      // Non-list parameters are ignored silently, which matches the can-execute rule above.
      if (e.Parameter is IList)
      {
        IList list = (e.Parameter as IList);
        // Handlers of RetrieveSimilarArtists run synchronously inside this call. They can
        // therefore refill SimilarArtistItemsSource before the list is scrolled and the tab is
        // shown.
        TriggerSimilarArtists(list);
        ScrollViewer scrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(listSimilarArtists);
        // The helper may find no ScrollViewer inside the list, in which case scrolling is skipped.
        if (scrollViewer != null)
        {
          scrollViewer.ScrollToTop();
        }
        tabSimilarArtists.IsSelected = true;
        // After the tab switch, the similar list's current selection is announced as all added
        // with nothing removed. Listeners then see the new tab's selection instead of the previous
        // tab's.
        RaiseArtistSelectionChangedEvent(listSimilarArtists.SelectedItems, new List<Object>(), listSimilarArtists);
      }
    }

    private void TriggerSimilarArtists(IList items)
    {
      // This is the single path from the command and from OnSimilarArtists to the routed event.
      RaiseSimilarArtistsEvent(items);
    }
    #endregion

    #region Custom routed events

    /// <summary>
    /// Every custom event uses the Direct strategy, so it fires only on this control instance.
    /// Handlers must be attached to the control itself, not to an ancestor.
    /// </summary>
    public static readonly RoutedEvent ArtistSelectionChangedEvent =
      EventManager.RegisterRoutedEvent("ArtistSelectionChangedEvent", RoutingStrategy.Direct, typeof(SelectionChangedEventHandler), typeof(ArtistViewUserControl));

    public static readonly RoutedEvent GenreSelectionChangedEvent =
      EventManager.RegisterRoutedEvent("GenreSelectionChanged", RoutingStrategy.Direct, typeof(SelectionChangedEventHandler), typeof(ArtistViewUserControl));

    public static readonly RoutedEvent CompilationsGenreSelectionChangedEvent =
      EventManager.RegisterRoutedEvent("CompilationsGenreSelectionChanged", RoutingStrategy.Direct, typeof(SelectionChangedEventHandler), typeof(ArtistViewUserControl));

    public static readonly RoutedEvent CompilationYearsSelectionChangedEvent =
      EventManager.RegisterRoutedEvent("CompilationYearsSelectionChanged", RoutingStrategy.Direct, typeof(SelectionChangedEventHandler), typeof(ArtistViewUserControl));

    /// <summary>
    /// The artist list travels as the args' Source, so handlers read e.Source to get the items.
    /// </summary>
    public static readonly RoutedEvent SimilarArtistsEvent =
      EventManager.RegisterRoutedEvent("RetrieveSimilarArtists", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ArtistViewUserControl));

    public static readonly RoutedEvent MusicCollectionEvent =
      EventManager.RegisterRoutedEvent("RefreshMusicCollection", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ArtistViewUserControl));

    /// <summary>
    /// The click and double-click events also pass their item as the args' Source.
    /// </summary>
    public static readonly RoutedEvent ArtistsClickedEvent =
      EventManager.RegisterRoutedEvent("ArtistsClicked", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ArtistViewUserControl));

    public static readonly RoutedEvent ArtistsDoubleClickedEvent =
      EventManager.RegisterRoutedEvent("ArtistsDoubleClicked", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ArtistViewUserControl));
    
    //ArtistSelectionChangedEvent
    public event SelectionChangedEventHandler ArtistSelectionChanged
    {
      // Each CLR event simply stores handlers against the registered routed event, so subscribing
      // in code or in XAML ends up in the same handler list.
      add { AddHandler(ArtistSelectionChangedEvent, value); }
      remove { RemoveHandler(ArtistSelectionChangedEvent, value); }
    }

    private void RaiseArtistSelectionChangedEvent(IList addedItems, IList removedItems, object source)
    {
      // The raise methods take added items first, but the SelectionChangedEventArgs constructor
      // takes removed items first, so the two lists are swapped here.
      SelectionChangedEventArgs newEvent = new SelectionChangedEventArgs(ArtistSelectionChangedEvent, removedItems, addedItems);
      // Overrides Source with the originating list or combo so listeners can tell which one
      // changed.
      newEvent.Source = source;
      RaiseEvent(newEvent);
    }

    //GenreSelectionChangedEvent
    public event SelectionChangedEventHandler GenreSelectionChanged
    {
      add { AddHandler(GenreSelectionChangedEvent, value); }
      remove { RemoveHandler(GenreSelectionChangedEvent, value); }
    }

    private void RaiseGenreSelectionChangedEvent(IList addedItems, IList removedItems, object source)
    {
      // Same pattern as the artist event, used by the genre combo.
      SelectionChangedEventArgs newEvent = new SelectionChangedEventArgs(GenreSelectionChangedEvent, removedItems, addedItems);
      newEvent.Source = source;
      RaiseEvent(newEvent);
    }

    //CompilationsGenreSelectionChangedEvent
    public event SelectionChangedEventHandler CompilationsGenreSelectionChanged
    {
      add { AddHandler(CompilationsGenreSelectionChangedEvent, value); }
      remove { RemoveHandler(CompilationsGenreSelectionChangedEvent, value); }
    }

    private void RaiseCompilationsGenreSelectionChangedEvent(IList addedItems, IList removedItems, object source)
    {
      // Used by the compilations genre combo. Its Source is that combo.
      SelectionChangedEventArgs newEvent = new SelectionChangedEventArgs(CompilationsGenreSelectionChangedEvent, removedItems, addedItems);
      newEvent.Source = source;
      RaiseEvent(newEvent);
    }
    
    //CompilationYearsSelectionChangedEvent
    public event SelectionChangedEventHandler CompilationYearsSelectionChanged
    {
      add { AddHandler(CompilationYearsSelectionChangedEvent, value); }
      remove { RemoveHandler(CompilationYearsSelectionChangedEvent, value); }
    }

    private void RaiseCompilationYearsSelectionChangedEvent(IList addedItems, IList removedItems, object source)
    {
      // Used by the compilation year combo. Its Source is that combo.
      SelectionChangedEventArgs newEvent = new SelectionChangedEventArgs(CompilationYearsSelectionChangedEvent, removedItems, addedItems);
      newEvent.Source = source;
      RaiseEvent(newEvent);
    }

    //SimilarArtistsEvent
    public event RoutedEventHandler RetrieveSimilarArtists
    {
      add { AddHandler(SimilarArtistsEvent, value); }
      remove { RemoveHandler(SimilarArtistsEvent, value); }
    }

    /// <summary>
    /// Public so code outside the control can request similar artists directly, without the tab
    /// switch and scrolling done by the command path.
    /// </summary>
    public void RaiseSimilarArtistsEvent(IList items)
    {
      // The items list becomes the Source of the args, as described above.
      RoutedEventArgs similarArtistsEvent = new RoutedEventArgs(CytaRo.ArtistBrowser.ArtistViewUserControl.SimilarArtistsEvent, items);
      this.RaiseEvent(similarArtistsEvent);
    }
    
    //MusicCollectionEvent
    public event RoutedEventHandler RefreshMusicCollection
    {
      add { AddHandler(MusicCollectionEvent, value); }
      remove { RemoveHandler(MusicCollectionEvent, value); }
    }

    public void RaiseMusicCollectionEvent()
    {
      // Carries no payload and only signals that the music collection tab was shown again.
      RoutedEventArgs musicCollectionEvent = new RoutedEventArgs(CytaRo.ArtistBrowser.ArtistViewUserControl.MusicCollectionEvent, null);
      this.RaiseEvent(musicCollectionEvent);
    }

    //ArtistsClickedEvent
    public event RoutedEventHandler ArtistsClicked
    {
      add { AddHandler(ArtistsClickedEvent, value); }
      remove { RemoveHandler(ArtistsClickedEvent, value); }
    }

    public void RaiseArtistsClickedEvent(object item)
    {
      // The item may be null when the list had no selection at the time of the click.
      RoutedEventArgs artistsClickedEvent = new RoutedEventArgs(CytaRo.ArtistBrowser.ArtistViewUserControl.ArtistsClickedEvent, item);
      this.RaiseEvent(artistsClickedEvent);
    }
    
    //ArtistsDoubleClickedEvent
    public event RoutedEventHandler ArtistsDoubleClicked
    {
      add { AddHandler(ArtistsDoubleClickedEvent, value); }
      remove { RemoveHandler(ArtistsDoubleClickedEvent, value); }
    }

    public void RaiseArtistsDoubleClickedEvent(object item)
    {
      // Only raised after the double click has been checked to fall inside the selected item's
      // row.
      RoutedEventArgs artistsDoubleClickedEvent = new RoutedEventArgs(CytaRo.ArtistBrowser.ArtistViewUserControl.ArtistsDoubleClickedEvent, item);
      this.RaiseEvent(artistsDoubleClickedEvent);
    }
    #endregion

    #region Custom dependency properties

    //TopArtistItemsSourceProperty
    public IEnumerable TopArtistItemsSource
    {
      get { return (IEnumerable)GetValue(TopArtistItemsSourceProperty); }
      set { this.SetValue(TopArtistItemsSourceProperty, value); }
    }

    /// <summary>
    /// Defaults to null. The change callback is what copies the value into listTopArtists.
    /// </summary>
    public static readonly DependencyProperty TopArtistItemsSourceProperty =
      DependencyProperty.Register("TopArtistItemsSource", typeof(IEnumerable), typeof(ArtistViewUserControl),
      new UIPropertyMetadata(null, OnTopArtistItemsSourceChanged));

    /// <summary>
    /// The static callback is shared by the property metadata. It recovers the instance and
    /// forwards the new value, which is null or an IEnumerable because the property is registered
    /// with that type.
    /// </summary>
    private static void OnTopArtistItemsSourceChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs dependencyPropChangeArgs)
    {
      ArtistViewUserControl obj = dependencyObj as ArtistViewUserControl;

      if (obj != null)
      {
        obj.OnTopArtistItemsSourceChanged(dependencyPropChangeArgs.NewValue as IEnumerable);
      }
    }

    private void OnTopArtistItemsSourceChanged(IEnumerable itemsSource)
    {
      // When the list is not created yet, the value is kept only in the dependency property and
      // the list is left untouched.
      if (this.listTopArtists != null)
      {
        this.listTopArtists.ItemsSource = itemsSource;
      }
    }

    //SimilarArtistItemsSourceProperty
    public IEnumerable SimilarArtistItemsSource
    {
      get { return (IEnumerable)GetValue(SimilarArtistItemsSourceProperty); }
      set { this.SetValue(SimilarArtistItemsSourceProperty, value); }
    }

    /// <summary>
    /// Same forwarding pattern, targeting listSimilarArtists.
    /// </summary>
    public static readonly DependencyProperty SimilarArtistItemsSourceProperty =
      DependencyProperty.Register("SimilarArtistItemsSource", typeof(IEnumerable), typeof(ArtistViewUserControl),
      new UIPropertyMetadata(null, OnSimilarArtistItemsSourceChanged));

    private static void OnSimilarArtistItemsSourceChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs dependencyPropChangeArgs)
    {
      ArtistViewUserControl obj = dependencyObj as ArtistViewUserControl;

      if (obj != null)
      {
        obj.OnSimilarArtistItemsSourceChanged(dependencyPropChangeArgs.NewValue as IEnumerable);
      }
    }

    private void OnSimilarArtistItemsSourceChanged(IEnumerable itemsSource)
    {
      if (this.listSimilarArtists != null)
      {
        this.listSimilarArtists.ItemsSource = itemsSource;
      }
    }

    //GenreArtistItemsSourceProperty
    public IEnumerable GenreArtistItemsSource
    {
      get { return (IEnumerable)GetValue(GenreArtistItemsSourceProperty); }
      set { this.SetValue(GenreArtistItemsSourceProperty, value); }
    }

    /// <summary>
    /// Same forwarding pattern, targeting listArtistsOfGenre.
    /// </summary>
    public static readonly DependencyProperty GenreArtistItemsSourceProperty =
      DependencyProperty.Register("GenreArtistItemsSource", typeof(IEnumerable), typeof(ArtistViewUserControl),
      new UIPropertyMetadata(null, OnGenreArtistItemsSourceChanged));

    private static void OnGenreArtistItemsSourceChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs dependencyPropChangeArgs)
    {
      ArtistViewUserControl obj = dependencyObj as ArtistViewUserControl;

      if (obj != null)
      {
        obj.OnGenreArtistItemsSourceChanged(dependencyPropChangeArgs.NewValue as IEnumerable);
      }
    }

    private void OnGenreArtistItemsSourceChanged(IEnumerable itemsSource)
    {
      if (this.listArtistsOfGenre != null)
      {
        this.listArtistsOfGenre.ItemsSource = itemsSource;
      }
    }

    // ArtistCollectionItemsSourceProperty
    public IEnumerable ArtistCollectionItemsSource
    {
      get { return (IEnumerable)GetValue(ArtistCollectionItemsSourceProperty); }
      set { this.SetValue(ArtistCollectionItemsSourceProperty, value); }
    }

    /// <summary>
    /// Same forwarding pattern, targeting listMusicCollection. The constructor's Artist sort
    /// description applies to whatever collection arrives here.
    /// </summary>
    public static readonly DependencyProperty ArtistCollectionItemsSourceProperty =
      DependencyProperty.Register("ArtistCollectionItemsSource", typeof(IEnumerable), typeof(ArtistViewUserControl),
      new UIPropertyMetadata(null, OnArtistCollectionItemsSourceChanged));

    private static void OnArtistCollectionItemsSourceChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs dependencyPropChangeArgs)
    {
      ArtistViewUserControl obj = dependencyObj as ArtistViewUserControl;

      if (obj != null)
      {
        obj.OnArtistCollectionItemsSourceChanged(dependencyPropChangeArgs.NewValue as IEnumerable);
      }
    }

    private void OnArtistCollectionItemsSourceChanged(IEnumerable itemsSource)
    {
      if (this.listMusicCollection != null)
      {
        this.listMusicCollection.ItemsSource = itemsSource;
      }
    }

    /// <summary>
    /// Gets or sets the artist context menu.
    /// </summary>
    public ContextMenu ArtistContextMenu
    {
      get { return (ContextMenu)GetValue(ArtistContextMenuProperty); }
      set { SetValue(ArtistContextMenuProperty, value); }
    }

    /// <summary>
    /// One menu object is shared by all six lists. Setting it to null removes the menu from each
    /// list that exists.
    /// </summary>
    public static readonly DependencyProperty ArtistContextMenuProperty =
      DependencyProperty.Register("ArtistContextMenu", typeof(ContextMenu), typeof(ArtistViewUserControl),
      new UIPropertyMetadata(null, OnArtistContextMenuChanged));

    private static void OnArtistContextMenuChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs dependencyPropChangeArgs)
    {
      ArtistViewUserControl obj = dependencyObj as ArtistViewUserControl;
      
      if (obj != null)
      {
        obj.OnArtistContextMenuChanged(dependencyPropChangeArgs.NewValue as ContextMenu);
      }
    }

    private void OnArtistContextMenuChanged(ContextMenu contextMenu)
    {
      // UI could be not created yet. Hence set the property accordingly
      if(listTopArtists != null)
      {
        listTopArtists.ContextMenu = contextMenu;
      }
      if (listSimilarArtists != null)
      {
        listSimilarArtists.ContextMenu = contextMenu;
      }
      if (listLastSearchedArtists != null)
      {
        listLastSearchedArtists.ContextMenu = contextMenu;
      }
      if (listArtistsOfGenre != null)
      {
        listArtistsOfGenre.ContextMenu = contextMenu;
      }
      if (listMusicCollection != null)
      {
        listMusicCollection.ContextMenu = contextMenu;
      }
      if (listCompilations != null)
      {
        listCompilations.ContextMenu = contextMenu;
      }
    }
    #endregion

    #region UI events

    /// <summary>
    /// Every list funnels its own selection change into the single ArtistSelectionChanged event.
    /// The list is passed as Source so handlers can tell which tab the change came from.
    /// </summary>
    void listTopArtists_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      RaiseArtistSelectionChangedEvent(e.AddedItems, e.RemovedItems, sender);
    }

    void listSimilarArtists_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      RaiseArtistSelectionChangedEvent(e.AddedItems, e.RemovedItems, sender);
    }

    void listLastSearchedArtists_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      RaiseArtistSelectionChangedEvent(e.AddedItems, e.RemovedItems, sender);
    }

    void listCompilations_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      RaiseArtistSelectionChangedEvent(e.AddedItems, e.RemovedItems, sender);
    }

    void listMusicCollection_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      RaiseArtistSelectionChangedEvent(e.AddedItems, e.RemovedItems, sender);
    }

    void listArtistsOfGenre_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      RaiseArtistSelectionChangedEvent(e.AddedItems, e.RemovedItems, sender);
    }

    /// <summary>
    /// User changed the "Top Artists" tab
    /// </summary>
    private void showTopArtists_Click(object sender, RoutedEventArgs e)
    {
      // Clicking the tab that is already selected re-announces its current selection as added
      // items with an empty removed list. Listeners refresh even though the selection did not
      // change.
      if (tabTopArtists.IsSelected)
      {
        RaiseArtistSelectionChangedEvent(listTopArtists.SelectedItems, new List<Object>(), listTopArtists);
      }
      else if (this.tabControl.SelectedIndex == -1)
      {
        // When no tab is selected at all (SelectedIndex -1), the click selects this tab. In every
        // other case this handler does nothing.
        tabTopArtists.IsSelected = true;
      }
    }

    /// <summary>
    /// User changed the "Similar Artists" tab
    /// </summary>
    private void showSimilarTo_Click(object sender, RoutedEventArgs e)
    {
      if (tabSimilarArtists.IsSelected)
      {
        RaiseArtistSelectionChangedEvent(listSimilarArtists.SelectedItems, new List<Object>(), listSimilarArtists);
      }
      else if (this.tabControl.SelectedIndex == -1)
      {
        tabSimilarArtists.IsSelected = true;
      }
    }

    /// <summary>
    /// User changed the "Compilations" tab
    /// </summary>
    private void showCompilations_Click(object sender, RoutedEventArgs e)
    {
      if (tabCompilations.IsSelected)
      {
        RaiseArtistSelectionChangedEvent(listCompilations.SelectedItems, new List<Object>(), listCompilations);
      }
      else if (this.tabControl.SelectedIndex == -1)
      {
        tabCompilations.IsSelected = true;
      }
    }

    /// <summary>
    /// User changed the "Genre" tab
    /// </summary>
    private void showGenre_Click(object sender, RoutedEventArgs e)
    {
      if (tabGenre.IsSelected)
      {
        RaiseArtistSelectionChangedEvent(listArtistsOfGenre.SelectedItems, new List<Object>(), listArtistsOfGenre);
      }
      else if (this.tabControl.SelectedIndex == -1)
      {
        tabGenre.IsSelected = true;
      }
    }

    /// <summary>
    /// User changed the "Last Searches" tab
    /// </summary>
    private void showLastSearches_Click(object sender, RoutedEventArgs e)
    {
      if (tabLastSearches.IsSelected)
      {
        RaiseArtistSelectionChangedEvent(listLastSearchedArtists.SelectedItems, new List<Object>(), listLastSearchedArtists);
      }
      else if (this.tabControl.SelectedIndex == -1)
      {
        tabLastSearches.IsSelected = true;
      }
    }

    /// <summary>
    /// User changed the "Music Collection" tab
    /// </summary>
    private void showMusicCollection_Click(object sender, RoutedEventArgs e)
    {
      if (tabMusicCollection.IsSelected)
      {
        // The collection refresh request is raised before the selection event, so handlers can
        // reload the collection before they see the selection.
        RaiseMusicCollectionEvent();
        RaiseArtistSelectionChangedEvent(listMusicCollection.SelectedItems, new List<Object>(), listMusicCollection);
      }
      else if (this.tabControl.SelectedIndex == -1)
      {
        tabMusicCollection.IsSelected = true;
      }
    }

    /// <summary>
    /// User selected another item in the combo
    /// </summary>
    private void genresCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Source is set to the combo itself. The genre list is then scrolled to the top so the new
      // genre's artists start from the first entry.
      RaiseGenreSelectionChangedEvent(e.AddedItems, e.RemovedItems, this.genresCombo);
      ScrollViewer scrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(listArtistsOfGenre);
      if (scrollViewer != null)
      {
        scrollViewer.ScrollToTop();
      }
    }

    /// <summary>
    /// User selected another item in the combo
    /// </summary>
    private void compilationGenresCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Both compilation combos reset the scroll position of the same compilations list.
      RaiseCompilationsGenreSelectionChangedEvent(e.AddedItems, e.RemovedItems, this.compilationGenresCombo);
      ScrollViewer scrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(listCompilations);
      if (scrollViewer != null)
      {
        scrollViewer.ScrollToTop();
      }
    }
    /// <summary>
    /// User selected another item in the combo
    /// </summary>
    private void compilationYearCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // A year change has the same effect on the compilations list as a genre change, but raises
      // its own event.
      RaiseCompilationYearsSelectionChangedEvent(e.AddedItems, e.RemovedItems, this.compilationYearCombo);
      ScrollViewer scrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(listCompilations);
      if (scrollViewer != null)
      {
        scrollViewer.ScrollToTop();
      }
    }

    // left mouse was clicked
    private void artist_Clicked(object sender, MouseButtonEventArgs e)
    {

      ListBox listView = e.Source as ListBox;

      // Clicks in the last-searches list are not recorded again. In every other list, a selected
      // ArtistItem's artist is added to the view model's search keywords.
      if(listLastSearchedArtists != listView)
      {
        if (listView.SelectedItem != null && listView.SelectedItem is ArtistItem)
        {
          // make sure to add the keyword
          var viewModel = (DataContext as ArtistViewControlDataModelBase);
          // manually add to list content 
          viewModel.AddArtistSearchKeyword((listView.SelectedItem as ArtistItem).Artist);
        }
      }
      
      // The click event fires for every list, whether or not a keyword was added.
      RaiseArtistsClickedEvent(listView.SelectedItem);
  }

    /// <summary>
    /// Takes a single artist name and wraps it in a one-element list, so it goes through the same
    /// event as the command's multi-item path.
    /// </summary>
    public void OnSimilarArtists(string artist)
    {
      List<string> artists = new List<string>(1);
      artists.Add(artist);
      TriggerSimilarArtists(artists);

      // Selects the first similar artist after the handlers have had the chance to fill the list.
      listSimilarArtists.SelectedIndex = 0;

      ScrollViewer scrollViewer = GUIUtils.FindVisualChild<ScrollViewer>(listSimilarArtists);
      if (scrollViewer != null)
      {
          scrollViewer.ScrollToTop();
      }
      // The Last Searches tab stays in view if it is showing. Any other tab is replaced by the
      // similar artists tab.
      if (!tabLastSearches.IsSelected)
      {
        tabSimilarArtists.IsSelected = true;
      }
    }

    /// <summary>
    /// user double clicks item
    /// </summary>
    private void artists_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      ListBox listView = e.Source as ListBox;

      // With nothing selected, no double-click event is raised, but the selection event below
      // still fires.
      if (listView.SelectedItem != null)
      {
        DependencyObject result = e.OriginalSource as DependencyObject;

        if (result != null)
        {
          // When you select the last element of a list and remove the object that the list was bound to, the  DependencyObject is no longer there
          ListBoxItem container = listView.ItemContainerGenerator.ContainerFromItem(listView.SelectedItem) as ListBoxItem;

          // The double click counts only when it landed inside the selected item's container.
          // Double clicks on empty space or a scrollbar therefore do not act on the selected item.
          if (container != null && container.IsAncestorOf(result))
          {
            RaiseArtistsDoubleClickedEvent(listView.SelectedItem);
          }
        }
      }
      // Runs for every double click, re-announcing the list's selection as added items.
      RaiseArtistSelectionChangedEvent(listView.SelectedItems, new List<Object>(), listView);
    }

    private void context_MenuOpening(object sender, ContextMenuEventArgs e)
    {
      // Only ListBox senders are checked. For any other sender the menu opens normally.
      ListBox listView = sender as ListBox;
      if (listView != null)
      {
        // If the ListBox does not have any items selected, we should prevent the 
        // ContextMenu from opening.
        if (listView.SelectedItems.Count == 0)
        {
          // Handling the opening event cancels the menu, so the shared ArtistContextMenu does not
          // appear over an empty selection.
          e.Handled = true;
          return;
        }
      }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Helper function, selects the visible ArtistList element.
    /// </summary>
    /// <returns>Visible artist list.</returns>
    public ListBox GetCurrentlyActiveList()
    {
      // Tabs are tested in a fixed order and the first selected one wins. The method returns null
      // when no tab is selected, so callers must check for null.
      if (this.tabTopArtists.IsSelected)
      {
        return this.listTopArtists;
      }
      else if (this.tabSimilarArtists.IsSelected)
      {
        return this.listSimilarArtists;
      }
      else if (this.tabCompilations.IsSelected)
      {
        return this.listCompilations;
      }
      else if (this.tabLastSearches.IsSelected)
      {
        return this.listLastSearchedArtists;
      }
      else if (this.tabGenre.IsSelected)
      {
        return this.listArtistsOfGenre;
      }
      else if (this.tabMusicCollection.IsSelected)
      {
        return this.listMusicCollection;
      }

      return null;
    }
    #endregion

    private void ArtistViewControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Runs each time the DataContext changes. Any DataContext that is not an
      // ArtistViewControlDataModelBase is ignored here.
      using (ScopedTraceNETSafe scopedTraceNET = new ScopedTraceNETSafe("ArtistViewUserControl.ArtistViewControl_DataContextChanged", this))
      {
        var viewModel = DataContext as ArtistViewControlDataModelBase;
        // The artist converter receives the maximum artist appearance count and the album
        // converter the maximum album count, each from the view model.
        if (viewModel != null)
        {
          // this is the moment when the view model actually has all the information
          // about the dimensions, therefore initialize the converters here
          (Resources["artistLikelihoodConverter"] as AppearanceCountToLikelihoodIconConverter).Initialize(viewModel.GetArtistMaxAppearance());
          (Resources["albumLikelihoodConverter"] as AppearanceCountToLikelihoodIconConverter).Initialize(viewModel.GetAlbumMaxAppearance());
        }
      }
    }
  }
}
