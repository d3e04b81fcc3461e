/*
 * Genre entry box that fills a suggestion popup with the local library's genre names followed by
 * grouped catalogue genres, filtered by what the user has typed. Dependency-property callbacks
 * forward IsModified, GrayText, GrayStyle and the edit-image visibility to the inner
 * suggestionsPopupTextBox. UpdateProposals rebuilds the proposals from scratch each time they are
 * requested, using the typed prefix or, from the dropdown button, no filter. Picking an item
 * closes the popup and writes the genre into the text box.
 */
using NewArtistBrowser;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
  public partial class GenresComboBox : UserControl
  {
    /// <summary>
    /// Set as the popup's ItemsSource in the constructor; UpdateProposals clears and refills this
    /// same instance so the binding sees every change.
    /// </summary>
    private ObservableCollection<object> suggestionProposalsList = new ObservableCollection<object>();

    /// <summary>
    /// Filled once at construction, outside the designer, with the display names of all genres and
    /// super-genres, sorted.
    /// </summary>
    private List<string> cachedGenresFromServer = new List<string>();

    #region Dependency properties

    public static readonly DependencyProperty TextProperty =
    DependencyProperty.Register( nameof( Text ),
                                 typeof( string ),
                                 typeof( GenresComboBox ),
                                 new PropertyMetadata( string.Empty ) );

    public string Text
    {
      get => (string)GetValue( TextProperty );
      set => SetValue( TextProperty,
                       value );
    }

    public static readonly DependencyProperty IsModifiedProperty =
    DependencyProperty.Register( nameof( IsModified ),
                                 typeof( bool ),
                                 typeof( GenresComboBox ),
                                 new FrameworkPropertyMetadata( defaultValue: false,
                                                                OnIsModifiedPropertyChanged ) );

    public bool IsModified
    {
      get => (bool)GetValue( IsModifiedProperty );
      set => SetValue( IsModifiedProperty,
                       value );
    }

    /// <summary>
    /// Registered under the name setEditBoxImageVisibility with a nullable type and a null default,
    /// so until a value is set the picture container keeps its own visibility.
    /// </summary>
    public static readonly DependencyProperty EditBoxImageVisibility =
    DependencyProperty.Register( nameof( setEditBoxImageVisibility ),
                                 typeof( Visibility? ),
                                 typeof( GenresComboBox ),
                                 new FrameworkPropertyMetadata( defaultValue: null,
                                                                OnSetEditBoxImageVisibilityChanged ) );

    public Visibility? setEditBoxImageVisibility
    {
      get => (Visibility?)GetValue( EditBoxImageVisibility );
      set => SetValue( EditBoxImageVisibility,
                       value );
    }

    private static void OnSetEditBoxImageVisibilityChanged( DependencyObject d,
                                                            DependencyPropertyChangedEventArgs e )
    {
      var genresComboBox = d as GenresComboBox;
      // A null new value matches no pattern, so clearing the property leaves the container's
      // current visibility untouched.
      if( e.NewValue is Visibility visibility )
      {
        genresComboBox.editBoxPictureContainer.Visibility = visibility;
      }
    }

    public static readonly DependencyProperty IconProperty =
    DependencyProperty.Register( nameof( Icon ),
                                 typeof( object ),
                                 typeof( GenresComboBox ) );

    public object Icon
    {
      get => GetValue( IconProperty );
      set => SetValue( IconProperty,
                       value );
    }

    /// <summary>
    /// Runs only on an actual change, so the inner box's alarming state stays at its own default
    /// until IsModified first changes.
    /// </summary>
    private static void OnIsModifiedPropertyChanged( DependencyObject d,
                                                     DependencyPropertyChangedEventArgs e )
    {
      var genresComboBox = d as GenresComboBox;
      genresComboBox.suggestionsPopupTextBox.setNormalTextBoxAlarmingState( genresComboBox.IsModified );
    }

    public static readonly DependencyProperty GrayTextProperty =
    DependencyProperty.Register( nameof( GrayText ),
                                 typeof( string ),
                                 typeof( GenresComboBox ),
                                 new FrameworkPropertyMetadata( string.Empty, OnGrayTextPropertyChanged ) );

    public string GrayText
    {
      get => (string)GetValue( GrayTextProperty );
      set => SetValue( GrayTextProperty,
                       value );
    }

    private static void OnGrayTextPropertyChanged( DependencyObject d,
                                                   DependencyPropertyChangedEventArgs e )
    {
      var thisInst = d as GenresComboBox;
      thisInst.suggestionsPopupTextBox.GrayedText = thisInst.GrayText;
    }

    public static readonly DependencyProperty GrayStyleProperty =
    DependencyProperty.Register( nameof( GrayStyle ),
                                 typeof( Style ),
                                 typeof( GenresComboBox ),
                                 new FrameworkPropertyMetadata( null, OnGrayStylePropertyChanged ) );

    public Style GrayStyle
    {
      get => (Style)GetValue( GrayStyleProperty );
      set => SetValue( GrayStyleProperty,
                       value );
    }

    private static void OnGrayStylePropertyChanged( DependencyObject d,
                                                    DependencyPropertyChangedEventArgs e )
    {
      var thisInst = d as GenresComboBox;
      thisInst.suggestionsPopupTextBox.GrayedTextBoxStyle = thisInst.GrayStyle;
    }

    #endregion

    public GenresComboBox()
    {
      InitializeComponent();

      suggestionsPopupTextBox.ItemsSource = suggestionProposalsList;
      suggestionsPopupTextBox.actionNeedProposalForDropdownButton = onNeedProposalForDropdownButton;

      // Reads the default of the designer flag so that the data-provider query is skipped when the
      // WPF designer creates the control.
      if( !(bool)DesignerProperties.IsInDesignModeProperty.GetMetadata( typeof( DependencyObject ) ).DefaultValue )
      {
        cachedGenresFromServer = ArtistsDataProvider.getAllGenresAndSuperGenres()
        .Select( genreItem => genreItem.GenreDisplayName )
        .ToList();
        cachedGenresFromServer.Sort();
      }

      // The 'as Style' casts leave a style null if its resource is missing or is of another type.
      suggestionsPopupTextBox.listBox.Style = GUIUtils.GetResource( "Style_WrappingListBoxWithTwoColumns" ) as Style;
      suggestionsPopupTextBox.listBox.ItemContainerStyle = GUIUtils.GetResource( "Style_WrappingListBoxItemWithTwoColumns_NoFocus" ) as Style;
    }

    /// <summary>
    /// Filters by the text outside the current selection, trimmed, so selected text is not part of
    /// the prefix.
    /// </summary>
    private void needGenresProposals( object sender,
                                      RoutedEventArgs e )
    {
      UpdateProposals( filter: suggestionsPopupTextBox.UnselectedText().Trim() );
    }

    /// <summary>
    /// The dropdown button shows every genre; the supplied default value is not used.
    /// </summary>
    private void onNeedProposalForDropdownButton( string defaultValue )
    {
      UpdateProposals( filter: null );
    }

    /// <summary>
    /// Rebuilds the proposal list with local genres first, then catalogue genre groups. A null or
    /// empty filter keeps everything; otherwise matching is a case-insensitive prefix match in the
    /// current culture.
    /// </summary>
    private void UpdateProposals( string filter )
    {
      suggestionProposalsList.Clear();

      var localGenres = TormeraComponents.MM.MMHolder.DataProvider.Genres.Select( g => g.Name )
        .Where( x => string.IsNullOrEmpty( filter ) || x.StartsWith( filter,
                                                                    StringComparison.CurrentCultureIgnoreCase ) )
        .ToList();
      // Called before the catalogue groups are appended, so whatever it puts into the list comes
      // first; its clicks go to OnMenuItemClicked.
      MediaManager.CommandMenuTracks.BuildLocalGenreItems( suggestionProposalsList,
                                                           localGenres,
                                                           OnMenuItemClicked );

      List<SearchProposalDropdownMenuItem> allGenres = MediaManager.CommandMenuTracks.BuildGenreItems( g =>
      {
        OnMenuItemClicked( g.GenreDisplayName );
      } );

      if( !string.IsNullOrEmpty( filter ) )
      {
        // Iterates over a copy because groups are removed from allGenres inside the loop; the
        // inner ToList likewise materialises the children before they are removed from Items.
        foreach( var genreItem in allGenres.ToList() )
        {
          genreItem.Items.OfType<SearchProposalDropdownMenuItem>()
           .Where( i => !( i.Header as string ).StartsWith( filter,
                                                           StringComparison.CurrentCultureIgnoreCase ) )
           .ToList()
           .ForEach( i => genreItem.Items.Remove( i ) );

          // A group survives if any child still matches or if its own header matches. For example,
          // with the filter 'ro' a 'Rock' group with no matching children stays, while a 'Jazz'
          // group with none is dropped.
          if( genreItem.Items.Count == 0 && !( genreItem.Header as string ).StartsWith( filter,
                                                                                       StringComparison.CurrentCultureIgnoreCase ) )
          {
            allGenres.Remove( genreItem );
          }
        }
      }

      // Receives the filtered local names, so availability is judged against the genres that
      // passed the same prefix filter.
      MediaManager.CommandMenuTracks.MarkNotAvailableGenres( allGenres,
                                                             localGenres );

      foreach( var genreItem in allGenres )
      {
        suggestionProposalsList.Add( genreItem );
        foreach( var genre in genreItem.Items.OfType<SearchProposalDropdownMenuItem>() )
        {
          genre.Focusable = false;
        }
      }
    }

    private void OnMenuItemClicked( string genre )
    {
      suggestionsPopupTextBox.popup.IsOpen = false;
      suggestionsPopupTextBox.CurrentText = genre;
    }
  }
}
