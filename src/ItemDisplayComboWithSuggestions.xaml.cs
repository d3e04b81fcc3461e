/*
 * Genre input box with a suggestion popup. The inner suggestionsPopupTextBox displays
 * suggestionProposalsList, and two builders clear and refill it from two sources: a sorted genre
 * list fetched once from the artists data provider, and the genres found in the music collection.
 * Typed text filters the union of both sources by prefix. The dropdown button instead lists
 * collection genres first, then a separator row, then the remaining server genres. Most dependency
 * properties pass their new values straight to the inner text box or the edit-box picture through
 * change callbacks.
 */
using MOP;
using BelsaTra.ArtistBrowser;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace CytaRo
{
  public partial class ItemDisplayComboWithSuggestions : UserControl
  {
    /// <summary>
    /// Text has no change callback, so this code never pushes its value to the inner text box.
    /// </summary>
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ItemDisplayComboWithSuggestions), new PropertyMetadata(System.String.Empty));
    public static readonly DependencyProperty IsModifiedProperty = DependencyProperty.Register("IsModified", typeof(bool), typeof(ItemDisplayComboWithSuggestions), new FrameworkPropertyMetadata(false, OnIsModifiedPropertyChanged));
    /// <summary>
    /// The property is registered under the CLR wrapper's name, setEditBoxImageVisibility, not the
    /// field's name, so XAML and bindings resolve it through the wrapper's name.
    /// </summary>
    public static readonly DependencyProperty EditBoxImageVisibility = DependencyProperty.Register("setEditBoxImageVisibility", typeof(Visibility?), typeof(ItemDisplayComboWithSuggestions), new FrameworkPropertyMetadata(OnSetEditBoxImageVisibilityChanged));
    public static readonly DependencyProperty EditBoxImageSourceProperty = DependencyProperty.Register("EditBoxImageSource", typeof(ImageSource), typeof(ItemDisplayComboWithSuggestions), new FrameworkPropertyMetadata(OnEditBoxImageSourcePropertyChanged));
    public static readonly DependencyProperty GrayTextProperty = DependencyProperty.Register("GrayText", typeof(string), typeof(ItemDisplayComboWithSuggestions), new FrameworkPropertyMetadata(System.String.Empty, OnGrayTextPropertyChanged));
    public static readonly DependencyProperty GrayStyleProperty = DependencyProperty.Register("GrayStyle", typeof(Style), typeof(ItemDisplayComboWithSuggestions), new FrameworkPropertyMetadata(OnGrayStylePropertyChanged));

    /// <summary>
    /// An immutable popup row: a genre value, or, when IsSeparator is true, a divider row whose
    /// ProposalValue holds the caption given to the dropdown builder.
    /// </summary>
    private class SuggestionProposal
    {
      public string ProposalValue { get; private set; }

      public bool IsSeparator { get; private set; }

      public SuggestionProposal(string value, bool isSeparator)
      {
        ProposalValue = value;
        IsSeparator = isSeparator;
      }
    }
    /// <summary>
    /// The constructor sets this as the popup's ItemsSource, so every Clear and Add below shows up
    /// in the popup at once through collection change notifications.
    /// </summary>
    private ObservableCollection<SuggestionProposal> suggestionProposalsList = new ObservableCollection<SuggestionProposal>();
    /// <summary>
    /// Sorted genre display names, fetched once per control; the list stays empty in the designer.
    /// </summary>
    private List<string> cachedGenresFromServer = new List<string>();

    public ItemDisplayComboWithSuggestions()
    {
      InitializeComponent();
      suggestionsPopupTextBox.ItemsSource = this.suggestionProposalsList;
      suggestionsPopupTextBox.actionNeedProposalForDropdownButton = onNeedProposalForDropdownButton;

      // Reads the default value of the design-mode property, which the WPF designer overrides to
      // true, so the provider query below is skipped at design time.
      bool isDesignModeLocal = (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
      if (!isDesignModeLocal)
      {
        cachedGenresFromServer = NewArtistBrowser.ArtistsDataProvider.getAllGenresAndSuperGenres().Select(genreItem => genreItem.GenreDisplayName).ToList();
        cachedGenresFromServer.Sort();
      }
    }

    public string Text
    {
      get
      {
        return (string)GetValue(TextProperty);
      }
      set
      {
        SetValue(TextProperty, value);
      }
    }

    public bool IsModified
    {
      get
      {
        return (bool)GetValue(IsModifiedProperty);
      }
      set
      {
        SetValue(IsModifiedProperty, value);
      }
    }

    public Visibility? setEditBoxImageVisibility
    {
      get
      {
        return (Visibility?)GetValue(EditBoxImageVisibility);

      }
      set
      {
        SetValue(EditBoxImageVisibility, value);
      }
    }

    static void OnSetEditBoxImageVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var control = d as ItemDisplayComboWithSuggestions;
      var newValue = e.NewValue as Visibility?;

      // A null value is ignored, so clearing the property leaves the container's current
      // visibility as it was.
      if (newValue != null)
      {
        control.editBoxPictureContainer.Visibility = (Visibility)newValue;
      }
    }

    public ImageSource EditBoxImageSource
    {
      get
      {
        return (ImageSource)GetValue(EditBoxImageSourceProperty);
      }
      set
      {
        SetValue(EditBoxImageSourceProperty, value);
      }
    }

    static void OnEditBoxImageSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var control = d as ItemDisplayComboWithSuggestions;
      var newValue = e.NewValue as ImageSource;

      // A null source is ignored, so clearing the property keeps the picture that was shown
      // before.
      if (newValue != null)
      {
        control.editBoxPicture.Source = newValue;
      }
    }

    private static void OnIsModifiedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var itemDisplayComboWithSuggestionsControl = d as ItemDisplayComboWithSuggestions;
      itemDisplayComboWithSuggestionsControl.suggestionsPopupTextBox.setNormalTextBoxAlarmingState(itemDisplayComboWithSuggestionsControl.IsModified);
    }

    public string GrayText
    {
      get
      {
        return (string)GetValue(GrayTextProperty);
      }
      set
      {
        SetValue(GrayTextProperty, value);
      }
    }

    static void OnGrayTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var itemDisplayComboWithSuggestionsControl = d as ItemDisplayComboWithSuggestions;
      itemDisplayComboWithSuggestionsControl.suggestionsPopupTextBox.GrayedText = itemDisplayComboWithSuggestionsControl.GrayText;
    }

    public Style GrayStyle
    {
      get
      {
        return (Style)GetValue(GrayStyleProperty);
      }
      set
      {
        SetValue(GrayStyleProperty, value);
      }
    }

    static void OnGrayStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var itemDisplayComboWithSuggestionsControl = d as ItemDisplayComboWithSuggestions;
      itemDisplayComboWithSuggestionsControl.suggestionsPopupTextBox.GrayedTextBoxStyle = itemDisplayComboWithSuggestionsControl.GrayStyle;
    }

    /// <summary>
    /// Appends in the given order without clearing, so callers clear and sort first.
    /// </summary>
    private void addSuggestionProposals(List<string> values)
    {
      foreach (string genre in values)
      {
        suggestionProposalsList.Add(new SuggestionProposal(genre, false));
      }
    }

    /// <summary>
    /// Rebuilds the list for typed text. For example, unselected text " ro " gives the filter "ro",
    /// so "Rock" and "romance" pass a case-insensitive prefix match and "Prog rock" does not. An
    /// empty filter keeps every genre. Union removes only exact duplicates, so names that differ
    /// only in case both appear.
    /// </summary>
    void needGenresProposals(object sender, RoutedEventArgs e)
    {
      suggestionProposalsList.Clear();
      string filter = suggestionsPopupTextBox.UnselectedText().Trim();
      List<string> suggestions = cachedGenresFromServer.Union(MOP.MoTabHolder.MusicOrganizerManaged.getMusicCollectionGenresList())
        .Where(genre => 
          string.IsNullOrEmpty(filter) || genre.StartsWith(filter, StringComparison.CurrentCultureIgnoreCase)).ToList();
      suggestions.Sort();
      addSuggestionProposals(suggestions);
    }

    /// <summary>
    /// Rebuilds the list for the dropdown button. For example, collection genres {Rock, Jazz} and
    /// server genres {Blues, Jazz} give Jazz, Rock, a separator, then Blues. An empty collection
    /// adds no separator and lists only the server genres.
    /// </summary>
    private void onNeedProposalForDropdownButton(string defaultValue)
    {
      suggestionProposalsList.Clear();

      List<string> listFromTags = MOP.MoTabHolder.MusicOrganizerManaged.getMusicCollectionGenresList().ToList();
      listFromTags.Sort();

      if (listFromTags.Count > 0)
      {
        addSuggestionProposals(listFromTags);
        suggestionProposalsList.Add(new SuggestionProposal(defaultValue, true));
      }
      // Except drops, by exact match, the genres already listed above and keeps the cache's sorted
      // order.
      addSuggestionProposals(cachedGenresFromServer.Except(MOP.MoTabHolder.MusicOrganizerManaged.getMusicCollectionGenresList()).ToList());
    }

  }
}
