/*
 * Lets the user pick a language filter from a popup: all languages, the preferred languages, or
 * one language from a searchable list. The choice is held as text in SelectedLanguagesText, which
 * is empty, the preferred key or a two-letter code. Changes to that text, the language list, the
 * search filter or visibility run RefreshSelectedLanguages. That method rebuilds
 * SelectedLanguages, SelectedLanguage and the list box selection from the text. Setting
 * SelectedLanguage writes its code back into the text, and a flag stops the refresh's own update
 * from looping. The click handlers close the popup, set the text and raise
 * SelectedLanguagesChanged.
 */
using TormeraComponents.Utils;
using BelsaTra.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using TormeraComponents;
using System.Globalization;

namespace CytaRo.Common {
    public partial class LanguagesSwitchUserControl : UserControl {
        /// <summary>
        /// Filtered view over Languages that backs the list box; it is rebuilt whenever a non-null
        /// Languages list is assigned.
        /// </summary>
        private ListCollectionView languagesView;
        /// <summary>
        /// SelectedLanguagesText value that asks for the preferred languages when empty text
        /// already stands for all languages.
        /// </summary>
        private const string PreferredKey = "preferred";
        /// <summary>
        /// True while RefreshSelectedLanguages sets SelectedLanguage, so OnSelectedLanguageChanged
        /// does not write a code back into SelectedLanguagesText and start another refresh.
        /// </summary>
        private bool isRefreshingSelection;

        public static readonly DependencyProperty LanguagesProperty = DependencyProperty.Register(
          nameof(Languages),
          typeof(IList<LanguageItem>),
          typeof(LanguagesSwitchUserControl),
          new PropertyMetadata(null, new PropertyChangedCallback((d, e) => (d as LanguagesSwitchUserControl).OnLanguagesChanged(e))));

        public LanguagesSwitchUserControl() {
            // Must run before Languages is assigned, because OnLanguagesChanged sets
            // LanguagesListbox.ItemsSource.
            InitializeComponent();
            // Preferred cultures come first, and Distinct keeps their first occurrence, so none
            // repeats among the neutral cultures. At this point the refresh returns early because
            // SelectedLanguages is still null; the Loaded handler does the first real refresh.
            Languages = LanguageHelper.PreferredLanguages.Concat(LanguageHelper.AllNeutralCultures).Distinct().Select(c => new LanguageItem(c)).ToList();
            SelectedLanguages = new ObservableCollection<CultureInfo>();

            Loaded += (s, e) => RefreshSelectedLanguages();
        }

        public IList<LanguageItem> Languages
        {
            get => (IList<LanguageItem>)GetValue(LanguagesProperty);
            set => SetValue(LanguagesProperty, value);
        }

        /// <summary>
        /// Moves the collection-changed subscription from the old list to the new one, so edits to
        /// an observable list also refresh the selection; a null list only unsubscribes.
        /// </summary>
        private void OnLanguagesChanged(DependencyPropertyChangedEventArgs e) {
            if (e.OldValue is INotifyCollectionChanged oldCollection) {
                oldCollection.CollectionChanged -= Languages_CollectionChanged;
            }
            if (Languages == null) {
                return;
            }
            if (e.NewValue is INotifyCollectionChanged newCollection) {
                newCollection.CollectionChanged += Languages_CollectionChanged;
            }

            // The view lets the search filter hide items without changing Languages itself.
            languagesView = new ListCollectionView(Languages as IList) { Filter = Pass };
            LanguagesListbox.ItemsSource = languagesView;
            RefreshSelectedLanguages();
        }

        private void Languages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RefreshSelectedLanguages();

        public static readonly DependencyProperty LanguageFilterProperty = DependencyProperty.Register(
          nameof(LanguageFilter),
          typeof(string),
          typeof(LanguagesSwitchUserControl),
          new PropertyMetadata(string.Empty, new PropertyChangedCallback((d, e) => (d as LanguagesSwitchUserControl).OnLanguageFilterChanged())));

        public string LanguageFilter
        {
            get => (string)GetValue(LanguageFilterProperty);
            set => SetValue(LanguageFilterProperty, value);
        }

        /// <summary>
        /// Refresh reruns Pass over every item before the selection is rebuilt.
        /// </summary>
        private void OnLanguageFilterChanged() {
            languagesView?.Refresh();
            RefreshSelectedLanguages();
        }

        /// <summary>
        /// Filter predicate for the view; the match against LanguageFilter is done by PassFilter.
        /// </summary>
        private bool Pass(LanguageItem languageItem) => languageItem.Language.PassFilter(LanguageFilter);

        /// <summary>
        /// Object-typed overload in the form ListCollectionView.Filter expects.
        /// </summary>
        private bool Pass(object item) => Pass(item as LanguageItem);

        public event EventHandler SelectedLanguagesChanged;

        public static readonly DependencyProperty SelectedLanguagesProperty = DependencyProperty.Register(
          nameof(SelectedLanguages),
          typeof(IList<CultureInfo>),
          typeof(LanguagesSwitchUserControl));

        public IList<CultureInfo> SelectedLanguages
        {
            get => (IList<CultureInfo>)GetValue(SelectedLanguagesProperty);
            set => SetValue(SelectedLanguagesProperty, value);
        }

        public static readonly DependencyProperty SelectedLanguageProperty = DependencyProperty.Register(
          nameof(SelectedLanguage),
          typeof(CultureInfo),
          typeof(LanguagesSwitchUserControl),
          new PropertyMetadata(null, new PropertyChangedCallback((d, e) => (d as LanguagesSwitchUserControl).OnSelectedLanguageChanged())));

        public CultureInfo SelectedLanguage
        {
            get => (CultureInfo)GetValue(SelectedLanguageProperty);
            set => SetValue(SelectedLanguageProperty, value);
        }

        /// <summary>
        /// Stores the two-letter code, or null, as the selection text through SetCurrentValue,
        /// which leaves any binding on that property in place.
        /// </summary>
        private void OnSelectedLanguageChanged() {
            if (!isRefreshingSelection) {
                SetCurrentValue(SelectedLanguagesTextProperty, SelectedLanguage?.TwoLetterISOLanguageName);
            }
        }

        /// <summary>
        /// Every change rebuilds the selection. The empty default means all languages when
        /// CanSelectAllLanguages is true, and the preferred languages otherwise.
        /// </summary>
        public static readonly DependencyProperty SelectedLanguagesTextProperty = DependencyProperty.Register(
          nameof(SelectedLanguagesText),
          typeof(string),
          typeof(LanguagesSwitchUserControl),
          new PropertyMetadata(string.Empty, new PropertyChangedCallback((d, e) => (d as LanguagesSwitchUserControl).RefreshSelectedLanguages())));

        public string SelectedLanguagesText
        {
            get => (string)GetValue(SelectedLanguagesTextProperty);
            set => SetValue(SelectedLanguagesTextProperty, value);
        }

        /// <summary>
        /// Defaults to false, so by default empty text selects the preferred languages and the All
        /// item is never selected.
        /// </summary>
        public static readonly DependencyProperty CanSelectAllLanguagesProperty = DependencyProperty.Register(
            nameof(CanSelectAllLanguages),
            typeof(bool),
            typeof(LanguagesSwitchUserControl));

        public bool CanSelectAllLanguages
        {
            get => (bool)GetValue(CanSelectAllLanguagesProperty);
            set => SetValue(CanSelectAllLanguagesProperty, value);
        }

        public static readonly DependencyProperty CanSelectPreferredLanguagesProperty = DependencyProperty.Register(
            nameof(CanSelectPreferredLanguages),
            typeof(bool),
            typeof(LanguagesSwitchUserControl),
            new PropertyMetadata(true));

        public bool CanSelectPreferredLanguages
        {
            get => (bool)GetValue(CanSelectPreferredLanguagesProperty);
            set => SetValue(CanSelectPreferredLanguagesProperty, value);
        }

        /// <summary>
        /// Worked cases: "" with CanSelectAllLanguages leaves SelectedLanguages empty and
        /// SelectedLanguage null, meaning all languages. "" without it, or "preferred", selects the
        /// preferred cultures found in Languages. Any other text selects its culture only if an
        /// item holds it.
        /// </summary>
        private void RefreshSelectedLanguages() {
            if (Languages == null || SelectedLanguages == null) {
                return;
            }

            SelectedLanguages.Clear();
            switch (SelectedLanguagesText) {
                case "" when CanSelectAllLanguages:
                case null when CanSelectAllLanguages:
                    break;
                case "":
                case null:
                case PreferredKey:
                    // Intersect keeps the order of the preferred list and drops cultures missing
                    // from Languages; it checks the whole list, not the filtered view.
                    LanguageHelper.PreferredLanguages.Intersect(Languages.Select(l => l.Language)).ForEach(SelectedLanguages.Add);
                    break;
                default:
                    var language = LanguageHelper.GetCulture(SelectedLanguagesText);
                    // CultureInfo does not overload ==, so the resolved culture matches only if it
                    // is the same instance as an item's Language.
                    if (Languages.Any(l => l.Language == language)) {
                        SelectedLanguages.Add(language);
                    }
                    break;
            }

            // Null when the selection means all languages or when nothing matched.
            var selectedLanguage = SelectedLanguages.FirstOrDefault();
            isRefreshingSelection = true;
            try {
                SetCurrentValue(SelectedLanguageProperty, selectedLanguage);
            } finally {
                isRefreshingSelection = false;
            }
            LanguagesListbox.SelectedItem = Languages.FirstOrDefault(l => l.Language == selectedLanguage);
            // The All item is highlighted only in the case where empty text means all languages.
            AllLanguagesListBoxItem.IsSelected = CanSelectAllLanguages && string.IsNullOrEmpty(SelectedLanguagesText);
            // The preferred list is read again on each refresh, so it reflects the list as it
            // stands at that moment.
            PreferredLanguagesItemsControl.ItemsSource = LanguageHelper.PreferredLanguages.ToList();
        }

        /// <summary>
        /// The default is read from the IDS_All resource once, when the static field is
        /// initialised, and is shared by every instance.
        /// </summary>
        public static readonly DependencyProperty AllLanguagesTextProperty = DependencyProperty.Register(
            nameof(AllLanguagesText),
            typeof(string),
            typeof(LanguagesSwitchUserControl),
            new PropertyMetadata(GUIUtils.GetStringResource("IDS_All")));

        public string AllLanguagesText
        {
            get => (string)GetValue(AllLanguagesTextProperty);
            set => SetValue(AllLanguagesTextProperty, value);
        }

        private void LanguageFilter_All_Click(object sender, MouseButtonEventArgs e) {
            LanguagesPopup.IsOpen = false;
            SetCurrentValue(SelectedLanguagesTextProperty, "");
            // The event is raised even if the text did not change; the property callback, and so
            // the refresh, runs only on an actual change.
            SelectedLanguagesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void LanguageFilter_Preferred_Click(object sender, MouseButtonEventArgs e) {
            LanguagesPopup.IsOpen = false;
            // Without the All option, empty text already means preferred; with it, the explicit
            // key is needed.
            SetCurrentValue(SelectedLanguagesTextProperty, CanSelectAllLanguages ? PreferredKey : "");
            SelectedLanguagesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void LanguageFilter_Language_Click(object sender, MouseButtonEventArgs e) {
            LanguagesPopup.IsOpen = false;
            // Stores the clicked item's two-letter code, or empty text when the element's
            // DataContext is not a LanguageItem.
            SetCurrentValue(SelectedLanguagesTextProperty, (sender as FrameworkElement).DataContext as LanguageItem is { } languageItem ? languageItem.Language.TwoLetterISOLanguageName : "");
            SelectedLanguagesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void LanguageFilter_EditPreferred_Click(object sender, MouseButtonEventArgs e) {
            LanguagesPopup.IsOpen = false;
            TormeraOptionsDialogHelper.openOptionsDialogPage(OptionsPageTypes.Preferences);
            // Refreshes after the options page call so the selection is rebuilt from the current
            // preferred list, then notifies.
            RefreshSelectedLanguages();
            SelectedLanguagesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // Tests the sender's Visibility property, not IsVisible, before refreshing.
            if (sender is FrameworkElement element && element.Visibility == Visibility.Visible) {
                RefreshSelectedLanguages();
            }
        }
    }
}
