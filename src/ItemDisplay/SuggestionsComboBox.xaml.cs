/*
 * Edits one field of a media item through an inner suggestions text box, and shows several
 * differing values at once when the item covers many files. Setting EditableProperty moves the
 * Saved subscription to the new property, binds Text two-way to its Value and IsModified to its
 * IsModified, and rebuilds the multi-value state. That same rebuild runs again on every Saved
 * event. The style and text dependency properties are forwarded to the inner text box through
 * their change callbacks. Proposal requests from typing or from the dropdown button go to
 * MOPopupSuggestionsHelper together with any predefined suggestions supplied by subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TormeraComponents;
using CytaRo.MediaManager;
using ManagedInterfaces.EditableItems;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.ItemDisplay
{
    public partial class SuggestionsComboBox : UserControl
    {
        /// <summary>
        /// Caps how many distinct values are copied into MultiItemValues; ItemsExceedingLimit
        /// reports the remainder, so 20 distinct values show 15 with ItemsExceedingLimit at 5.
        /// </summary>
        private const int LIST_LIMIT = 15;

        #region DependencyProperties

        /// <summary>
        /// Signature for OnGetPredefinedSuggestions; the strings it returns are passed to the
        /// proposal helper next to the property's own data.
        /// </summary>
        public delegate IEnumerable<string> GetPredefinedSuggestionsHandler();

        public static readonly DependencyProperty CanEditMultipleValuesProperty = DependencyProperty.Register("CanEditMultipleValues", typeof(bool), typeof(SuggestionsComboBox), new PropertyMetadata(true));
        public static readonly DependencyProperty CanDisplayMultipleValuesProperty = DependencyProperty.Register("CanDisplayMultipleValues", typeof(bool), typeof(SuggestionsComboBox), new PropertyMetadata(true));
        public static readonly DependencyProperty AutoCompleteTextProperty = DependencyProperty.Register("AutoCompleteText", typeof(bool), typeof(SuggestionsComboBox), new PropertyMetadata(true));
        public static readonly DependencyProperty IsCaseSensitiveProperty = DependencyProperty.Register("IsCaseSensitive", typeof(bool), typeof(SuggestionsComboBox));
        public static readonly DependencyProperty ShowDropdownButtonProperty = DependencyProperty.Register("ShowDropdownButton", typeof(bool), typeof(SuggestionsComboBox), new PropertyMetadata(true));
        public static readonly DependencyProperty IsReadOnlyModeProperty = DependencyProperty.Register("IsReadOnlyMode", typeof(bool), typeof(SuggestionsComboBox), new PropertyMetadata(false));
        /// <summary>
        /// Registered under the name "IsMultiValueDisplayMode", which is the name XAML and bindings
        /// must use, and it backs the IsMultiValueDisplayMode CLR property.
        /// </summary>
        public static readonly DependencyProperty IsSingleModeProperty = DependencyProperty.Register("IsMultiValueDisplayMode", typeof(bool), typeof(SuggestionsComboBox));
        public static readonly DependencyProperty MultiItemsCountProperty = DependencyProperty.Register("MultiItemsCount", typeof(int), typeof(SuggestionsComboBox));
        public static readonly DependencyProperty ItemsExceedingLimitProperty = DependencyProperty.Register("ItemsExceedingLimit", typeof(int), typeof(SuggestionsComboBox));
        /// <summary>
        /// The property is registered as object, so a value that is not an IEditableProperty
        /// reaches the handler as null and gets no Saved subscription.
        /// </summary>
        public static readonly DependencyProperty EditablePropertyProperty = DependencyProperty.Register("EditableProperty", typeof(object), typeof(SuggestionsComboBox), new PropertyMetadata(
                                                                                                             (d, e) => (d as SuggestionsComboBox)?.OnEditablePropertyChanged(e.OldValue as IEditableProperty, e.NewValue as IEditableProperty)
                                                                                                             ));

        // Additional property to handle file VMs in file path mode
        public static readonly DependencyProperty FileVmsProperty = DependencyProperty.Register("FileVmsForFilePathMode", typeof(object), typeof(SuggestionsComboBox));

        public static readonly DependencyProperty PropertyNameToShowFromFileListProperty = DependencyProperty.Register("PropertyNameToShowFromFileList", typeof(string), typeof(SuggestionsComboBox));
        public static readonly DependencyProperty ArtistProperty = DependencyProperty.Register("Artist", typeof(IEditableProperty), typeof(SuggestionsComboBox));
        /// <summary>
        /// Every change of Text, including one pushed by the binding to EditableProperty.Value,
        /// runs OnTextChanged to restyle the inner box.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(SuggestionsComboBox),
                                                                                             new PropertyMetadata(string.Empty,
                                                                                                                  (d, _) => (d as SuggestionsComboBox).OnTextChanged()));

        // ValueConverter for SuggestionsTextBox
        public static readonly DependencyProperty ValueConverterProperty = DependencyProperty.Register("ValueConverter", typeof(IValueConverter), typeof(SuggestionsComboBox));

        // Validation rules for both text
        public static readonly DependencyProperty ValidationRuleProperty = DependencyProperty.Register("ValidationRule", typeof(ValidationRule), typeof(SuggestionsComboBox));

        // Indicate whether the text is different from the original sources
        public static readonly DependencyProperty IsModifiedProperty = DependencyProperty.Register("IsModified", typeof(bool), typeof(SuggestionsComboBox),
                                                                                                   new FrameworkPropertyMetadata(false,
                                                                                                                                 OnIsModifiedPropertyChanged));

        // To allow us to modify the visibility of the image
        public static readonly DependencyProperty EditBoxImageVisibility = DependencyProperty.Register("setEditBoxImageVisibility", typeof(Visibility?), typeof(SuggestionsComboBox),
                                                                                                       new FrameworkPropertyMetadata(null,
                                                                                                                                     OnSetEditBoxImageVisibilityChanged));

        // To allow us to turn on/off the icon (without changing label)
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(object), typeof(SuggestionsComboBox));

        // To display a gray text when no text has been entered
        public static readonly DependencyProperty GrayTextProperty = DependencyProperty.Register("GrayText", typeof(string), typeof(SuggestionsComboBox), new FrameworkPropertyMetadata(string.Empty, OnGrayTextPropertyChanged));

        // Specify different styles depending on the state of the field
        public static readonly DependencyProperty GrayStyleProperty = DependencyProperty.Register("GrayStyle", typeof(Style), typeof(SuggestionsComboBox), new FrameworkPropertyMetadata(null, OnGrayStylePropertyChanged));
        public static readonly DependencyProperty ModifiedStyleProperty = DependencyProperty.Register("ModifiedStyle", typeof(Style), typeof(SuggestionsComboBox),
                                                                                                      new FrameworkPropertyMetadata(null,
                                                                                                                                    OnModifiedStylePropertyChanged));
        public static readonly DependencyProperty ErroredStyleProperty = DependencyProperty.Register("ErroredStyle", typeof(Style), typeof(SuggestionsComboBox), new FrameworkPropertyMetadata(null, OnErroredStylePropertyChanged));
        public static readonly DependencyProperty NormalStyleProperty = DependencyProperty.Register("NormalStyle", typeof(Style), typeof(SuggestionsComboBox), new FrameworkPropertyMetadata(null, OnNormalStylePropertyChanged));
        /// <summary>
        /// The default Style is looked up once, when the type is initialised, and is shared by all
        /// instances; WPF does not run the change callback for a default, so globalBackground keeps
        /// its XAML style until a value is set.
        /// </summary>
        public static readonly DependencyProperty GlobalBackgroundStyleProperty = DependencyProperty.Register("GlobalBackgroundStyle", typeof(Style), typeof(SuggestionsComboBox), new FrameworkPropertyMetadata((GUIUtils.GetResource_NO_THROW("Style_EditModeIconBackground") as Style), OnGlobalBackgroundStylePropertyChanged));

        #endregion

        public SuggestionsComboBox()
        {
            InitializeComponent();
            // The inner box displays whatever is held in suggestionProposalsList, and the proposal
            // helper receives this control.
            suggestionsPopupTextBox.ItemsSource = suggestionProposalsList;
            // The dropdown button asks for proposals through this callback, which requests them
            // without a filter.
            suggestionsPopupTextBox.actionNeedProposalForDropdownButton = onNeedProposalForDropdownButton;

            // GetResource is used here rather than the NO_THROW variant, so these two styles must
            // exist when the control is constructed.
            suggestionsPopupTextBox.listBox.Style = GUIUtils.GetResource("Style_WrappingListBoxWithTwoColumns") as Style;
            suggestionsPopupTextBox.listBox.ItemContainerStyle = GUIUtils.GetResource("Style_WrappingListBoxItemWithTwoColumns_NoFocus") as Style;

            // The count is taken from the property's own distinct values, not from
            // MultiItemValues, so it can exceed LIST_LIMIT. With 20 values ItemsExceedingLimit is
            // 5; with 3 values Math.Max keeps it at 0. A property that is not multi-editable gives
            // 0.
            MultiItemValues.CollectionChanged += (_, _) =>
                                                 {
                                                     MultiItemsCount           = (EditableProperty as IMultiEditableProperty)?.MultiItemValues?.Distinct()?.Count() ?? 0;
                                                     ItemsExceedingLimit       = Math.Max(MultiItemsCount - LIST_LIMIT, 0);
                                                 };
            // The Saved subscription removed on unload is added again on a reload, never twice.
            Loaded += (_, _) =>
            {
                // When EditableProperty was set before the first load, OnEditablePropertyChanged
                // has already subscribed, and the removal first keeps that handler from being
                // attached a second time.
                if (EditableProperty != null)
                {
                    EditableProperty.Saved -= EditableProperty_Saved;
                    EditableProperty.Saved += EditableProperty_Saved;
                }
            };
        }

        /// <summary>
        /// When set to false, the multi edit values will never be displayed, allowing for single edits
        /// (even if there are multiple preexisting values)
        /// </summary>
        public bool CanEditMultipleValues
        {
            get { return (bool)GetValue(CanEditMultipleValuesProperty); }
            set { SetValue(CanEditMultipleValuesProperty, value); }
        }

        /// <summary>
        /// When set to false, single value will always be displayed,
        /// even if there are multiple pre existing values (i.e. they will be merged)
        /// </summary>
        public bool CanDisplayMultipleValues
        {
            get { return (bool)GetValue(CanDisplayMultipleValuesProperty); }
            set { SetValue(CanDisplayMultipleValuesProperty, value); }
        }

        #region AutoComplete Settings

        /// <summary>
        /// When set to true, a suggestion will be taken as parameter.
        /// The system will fill the Text with the first argument of the suggestion:
        ///
        /// e.g.:
        /// Sugg 1: "Super stuff (Super)" => yields "Super stuff" in the editable
        /// Sugg 2: "Super stuff (Mega)" => yields "Super stuff" in the editable
        /// Sugg 3: "Super stuff and more (Super+)" => yields "Super stuff" in the editable
        ///
        /// If from there you mistype, it will attempt to correct the text as you type.
        ///
        /// e.g:
        /// User typing "Super st": no match point 0~7 so the auto-complete will be "Super stuff"
        ///
        /// 
        /// </summary>
        public bool AutoCompleteText
        {
            get { return (bool)GetValue(AutoCompleteTextProperty); }
            set { SetValue(AutoCompleteTextProperty, value); }
        }

        public bool IsCaseSensitive
        {
            get { return (bool)GetValue(IsCaseSensitiveProperty); }
            set { SetValue(IsCaseSensitiveProperty, value); }
        }

        #endregion



        public bool ShowDropdownButton
        {
            get { return (bool)GetValue(ShowDropdownButtonProperty); }
            set { SetValue(ShowDropdownButtonProperty, value); }
        }


        public bool IsReadOnlyMode
        {
            get { return (bool)GetValue(IsReadOnlyModeProperty); }
            set { SetValue(IsReadOnlyModeProperty, value); }
        }

        public bool IsMultiValueDisplayMode
        {
            get { return (bool)GetValue(IsSingleModeProperty); }
            set { SetValue(IsSingleModeProperty, value); }
        }

        public int MultiItemsCount
        {
            get { return (int)GetValue(MultiItemsCountProperty); }
            set { SetValue(MultiItemsCountProperty, value); }
        }
        public int ItemsExceedingLimit
        {
            get { return (int)GetValue(ItemsExceedingLimitProperty); }
            set { SetValue(ItemsExceedingLimitProperty, value); }
        }

        /// <summary>
        /// Assigning this runs OnEditablePropertyChanged, which rebuilds both bindings and the
        /// multi-value state.
        /// </summary>
        public IEditableProperty EditableProperty
        {
            get { return (IEditableProperty)GetValue(EditablePropertyProperty); }
            set { SetValue(EditablePropertyProperty, value); }
        }

        /// <summary>
        /// If this is set, we will get the targer values from this (instead of EditableProperty)
        /// </summary>
        public IEnumerable<FileVm> FileVmsForFilePathMode
        {
            get { return (IEnumerable<FileVm>)GetValue(FileVmsProperty); }
            set { SetValue(FileVmsProperty, value); }
        }

        public string PropertyNameToShowFromFileList
        {
            get { return (string)GetValue(PropertyNameToShowFromFileListProperty); }
            set { SetValue(PropertyNameToShowFromFileListProperty, value); }
        }

        /// <summary>
        /// ValueConverter and ValidationRule are read only at this moment, so they must be set
        /// before EditableProperty. Setting them later has no effect on the binding until
        /// EditableProperty changes again.
        /// </summary>
        private void OnEditablePropertyChanged(IEditableProperty oldProperty, IEditableProperty newProperty)
        {
            if (oldProperty != null)
                oldProperty.Saved -= EditableProperty_Saved;

            if (newProperty != null)
                newProperty.Saved += EditableProperty_Saved;

            // One-way from the property; each change fires OnIsModifiedPropertyChanged, which
            // switches the inner box's alarm state.
            SetBinding(IsModifiedProperty, new Binding("IsModified") { Source = EditableProperty, });

            // The source is the property now stored in EditableProperty, which is newProperty;
            // TwoWay writes typed text back to Value through the converter.
            var bind = new Binding("Value") { Source = EditableProperty, Mode = BindingMode.TwoWay, Converter = ValueConverter, };
            if (ValidationRule != null)
                bind.ValidationRules.Add(ValidationRule);

            // Applying the binding pulls the current Value into Text, which triggers OnTextChanged
            // right away.
            SetBinding(TextProperty, bind);

            UpdateMultiValues();
        }

        private void EditableProperty_Saved(object sender, EventArgs e)
        {
            UpdateMultiValues();
        }

        /// <summary>
        /// Recomputes display and edit modes from the property's distinct values. For values A, B,
        /// A, the distinct count is 2, so multi-display mode turns on when CanDisplayMultipleValues
        /// is true, and read-only mode also turns on when CanEditMultipleValues is true as well.
        /// </summary>
        private void UpdateMultiValues()
        {
            // Show the mixed values if it is supported
            var mep = EditableProperty as IMultiEditableProperty;
            // Distinct is needed because the property can report the same value once per file, and
            // only differing values count as "multiple".
            var mi = mep?.MultiItemValues?.Distinct()?.ToList();
            // When mep or its values are null, the lifted comparison null > 1 is false, so single
            // mode is chosen.
            IsMultiValueDisplayMode = mep != null && mi?.Count > 1 && CanDisplayMultipleValues;

            // disable editing when in multi values
            IsReadOnlyMode = mi?.Count > 1 && CanDisplayMultipleValues && CanEditMultipleValues;

            // Fall back to file VM mode if nec
            if (IsMultiValueDisplayMode)
            {
                // In file path mode the shown values are the file names of the supplied file VMs,
                // not the property's values.
                if (FileVmsForFilePathMode is { } fvs)
                {
                    mi = fvs.Select((mf) => mf.FileName).OfType<object>().ToList();
                }
            }
            // Distinct and Take keep the first LIST_LIMIT unique entries in their enumeration
            // order and replace the list's contents.
            if (mi?.Count > 1)
                MultiItemValues.SetAll(mi.Distinct().Take(LIST_LIMIT));

            // In multi-display mode the gray hint is the comma-joined list, for example "A, B";
            // otherwise it is the property's MultiValueText, or null when the property is not
            // multi-editable.
            GrayText = IsMultiValueDisplayMode ? new MultiEditablePropertyTextConverter().Convert(MultiItemValues, null, null, null)?.ToString()
                                               : mep?.MultiValueText;
        }

        /// <summary>
        /// Holds at most LIST_LIMIT values; its CollectionChanged handler from the constructor
        /// recomputes the counts.
        /// </summary>
        public ObservableList<object> MultiItemValues { get; } = new();

        public IEditableProperty Artist
        {
            get { return (IEditableProperty)GetValue(ArtistProperty); }
            set { SetValue(ArtistProperty, value); }
        }

        /// <summary>
        /// A plain CLR property that is passed to the proposal helper with each request.
        /// </summary>
        public MoColumns PropertyType { get; set; }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Without a validator the styling is left alone. Valid text uses ModifiedStyle and raises
        /// the alarm only when IsModified. Invalid text swaps in ErroredStyle and always raises the
        /// alarm, and the next valid text swaps ModifiedStyle back.
        /// </summary>
        private void OnTextChanged()
        {
            if (PassTextValidation == null)
                return;

            if (PassTextValidation(Text))
            {
                suggestionsPopupTextBox.AlarmingStateNormalTextBoxStyle = ModifiedStyle;
                suggestionsPopupTextBox.setNormalTextBoxAlarmingState(IsModified);
            }
            else
            {
                suggestionsPopupTextBox.AlarmingStateNormalTextBoxStyle = ErroredStyle;
                suggestionsPopupTextBox.setNormalTextBoxAlarmingState(true);
            }
        }

        /// <summary>
        /// Not a dependency property, so assigning a new predicate does not re-check the current
        /// text; the check runs only on the next Text change.
        /// </summary>
        public Predicate<string> PassTextValidation { get; set; }

        public IValueConverter ValueConverter
        {
            get { return (IValueConverter)GetValue(ValueConverterProperty); }
            set { SetValue(ValueConverterProperty, value); }
        }

        // We take the binding Text for TextBoxBase in parameter because we need to add a
        // ValidationRule on it but we can't while in the DependencyProperty
        public ValidationRule ValidationRule
        {
            get { return (ValidationRule)GetValue(ValidationRuleProperty); }
            set { SetValue(ValidationRuleProperty, value); }
        }

        public bool IsModified
        {
            get { return (bool)GetValue(IsModifiedProperty); }
            set { SetValue(IsModifiedProperty, value); }
        }

        /// <summary>
        /// Keeps the inner box's alarm state in step with IsModified; the cast holds because the
        /// property is registered only on this type.
        /// </summary>
        private static void OnIsModifiedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sugg = d as SuggestionsComboBox;
            sugg.suggestionsPopupTextBox.setNormalTextBoxAlarmingState(sugg.IsModified);
        }

        public Visibility? setEditBoxImageVisibility
        {
            get => (Visibility?)GetValue(EditBoxImageVisibility);
            set
            {
                SetValue(EditBoxImageVisibility, value);
            }
        }

        /// <summary>
        /// The pattern match fails for null, so setting null leaves the image container's
        /// visibility as it was.
        /// </summary>
        private static void OnSetEditBoxImageVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sugg = d as SuggestionsComboBox;
            if (e.NewValue is Visibility point)
            {
                sugg.editBoxPictureContainer.Visibility = point;
            }
        }
        public object Icon
        {
            get => GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public string GrayText
        {
            get { return (string)GetValue(GrayTextProperty); }
            set { SetValue(GrayTextProperty, value); }
        }

        /// <summary>
        /// Forwards the hint text shown when the box is empty; UpdateMultiValues is the main
        /// writer.
        /// </summary>
        private static void OnGrayTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sugg = d as SuggestionsComboBox;
            sugg.suggestionsPopupTextBox.GrayedText = sugg.GrayText;
        }

        public Style GrayStyle
        {
            get { return (Style)GetValue(GrayStyleProperty); }
            set { SetValue(GrayStyleProperty, value); }
        }

        /// <summary>
        /// Forwards the style used while the gray hint is shown.
        /// </summary>
        private static void OnGrayStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sugg = d as SuggestionsComboBox;
            sugg.suggestionsPopupTextBox.GrayedTextBoxStyle = sugg.GrayStyle;
        }

        public Style ModifiedStyle
        {
            get { return (Style)GetValue(ModifiedStyleProperty); }
            set { SetValue(ModifiedStyleProperty, value); }
        }

        /// <summary>
        /// Sets the alarm style directly; OnTextChanged can replace it with ErroredStyle while the
        /// text fails validation.
        /// </summary>
        private static void OnModifiedStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sugg = d as SuggestionsComboBox;
            sugg.suggestionsPopupTextBox.AlarmingStateNormalTextBoxStyle = sugg.ModifiedStyle;
        }

        public Style ErroredStyle
        {
            get { return (Style)GetValue(ErroredStyleProperty); }
            set { SetValue(ErroredStyleProperty, value); }
        }

        /// <summary>
        /// Forwards the errored style to the inner box's own ErroredStateNormalTextBoxStyle slot.
        /// </summary>
        private static void OnErroredStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sugg = d as SuggestionsComboBox;
            sugg.suggestionsPopupTextBox.ErroredStateNormalTextBoxStyle = sugg.ErroredStyle;
        }

        public Style NormalStyle
        {
            get { return (Style)GetValue(NormalStyleProperty); }
            set { SetValue(NormalStyleProperty, value); }
        }

        /// <summary>
        /// Forwards the style used when the field is neither modified nor errored.
        /// </summary>
        private static void OnNormalStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sugg = d as SuggestionsComboBox;
            sugg.suggestionsPopupTextBox.NormalTextBoxStyle = sugg.NormalStyle;
        }
        public Style GlobalBackgroundStyle
        {
            get => (Style)GetValue(GlobalBackgroundStyleProperty);
            set => SetValue(GlobalBackgroundStyleProperty, value);
        }

        /// <summary>
        /// Only a non-null Style is applied; a null assignment leaves the background's current
        /// style in place.
        /// </summary>
        private static void OnGlobalBackgroundStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sugg = d as SuggestionsComboBox;
            if (e.NewValue is Style { } newStyle)
            {
                sugg.globalBackground.Style = newStyle;
            }
        }

        /// <summary>
        /// The filter is the text returned by UnselectedText, trimmed of surrounding whitespace.
        /// </summary>
        private void needProposals(object sender, RoutedEventArgs e)
        {
            OnUpdateProposals(suggestionsPopupTextBox.UnselectedText().Trim());
        }

        /// <summary>
        /// The default value is ignored; a null filter asks the helper for proposals without
        /// narrowing them.
        /// </summary>
        private void onNeedProposalForDropdownButton(string defaultValue)
        {
            OnUpdateProposals(null);
        }

        public event GetPredefinedSuggestionsHandler OnGetPredefinedSuggestions;

        internal RangeObservableCollection<object> suggestionProposalsList = new RangeObservableCollection<object>();

        /// <summary>
        /// Predefined suggestions are fetched on every request. With no subscriber null is passed,
        /// and with several subscribers a delegate invocation returns only the last handler's
        /// result.
        /// </summary>
        private async void OnUpdateProposals(string filter)
        {
            var predefSuggestions = OnGetPredefinedSuggestions?.Invoke();
            await MOPopupSuggestionsHelper.UpdateProposals(PropertyType, this, filter, EditableProperty, predefSuggestions, Artist);
        }

        /// <summary>
        /// Closes the popup before writing the chosen text into the inner box.
        /// </summary>
        public void OnMenuItemClicked(string text)
        {
            suggestionsPopupTextBox.popup.IsOpen = false;
            suggestionsPopupTextBox.CurrentText = text;
        }

        private void EnableEditButton_Click(object sender, RoutedEventArgs e)
        {
            // Editing is unlocked only until the next UpdateMultiValues, run on Saved or on a new
            // property, recomputes IsReadOnlyMode.
            IsReadOnlyMode = false;
        }

        /// <summary>
        /// The Loaded handler in the constructor attaches this again if the control returns to the
        /// tree.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clean up the event handler so that it does not leak
            if (EditableProperty != null)
                EditableProperty.Saved -= EditableProperty_Saved;
        }
    }

    /// <summary>
    /// Joins values for the multi-value hint and returns text only when there are two or more
    /// items. For A, null, B it gives "A, [placeholder], B", where the placeholder is the
    /// SearchProposals_Empty resource. A single item, or a value that is not an
    /// IEnumerable&lt;object&gt; (a List&lt;int&gt;, for example, because covariance does not cover
    /// value types), gives an empty string.
    /// </summary>
    public class MultiEditablePropertyTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is IEnumerable<object> strings && strings.Count() > 1)
                return string.Join(", ", strings.Select((i) => i ?? $"[{GUIUtils.GetStringResource("SearchProposals_Empty")}]"));

            return string.Empty;
        }

        /// <summary>
        /// One-way only; any attempt to convert back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Shows the bracketed SearchProposals_Empty resource for a null value or a value whose text is
    /// empty; any other value is returned unchanged, not as its string.
    /// </summary>
    public class NullToPlaceholderTextConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value?.ToString()))
                return $"[{GUIUtils.GetStringResource("SearchProposals_Empty")}]";
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
