/*
 * A WPF search box control that exposes bindable properties for the typed text, the placeholder
 * text, extra content on the left and a visual mode. Changing IsSubtleFilterBox swaps the styles
 * of the named XAML parts (background, filter text box, clear button, outer panel) for ones looked
 * up in application resources.
 */
using System.Windows;
using System.Windows.Controls;
using BelsaTra.Utils;

namespace CytaRo.MediaManager {
  /// <summary>
  /// Interaction logic for SearchControl.xaml
  /// </summary>
  public partial class SearchControl : UserControl {

    /// <summary>
    /// BindsTwoWayByDefault lets a plain binding on NormalText write the typed text back to its
    /// source without Mode=TwoWay; the default value is null.
    /// </summary>
    public static readonly DependencyProperty NormalTextProperty = DependencyProperty.Register("NormalText", typeof(string), typeof(SearchControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    public string NormalText {
      get {
        return (string)GetValue(NormalTextProperty);
      }
      set {
        SetValue(NormalTextProperty, value);
      }
    }

    /// <summary>
    /// The default placeholder is read from resources once, when this static field is initialized,
    /// so later resource changes do not alter the default.
    /// </summary>
    public static readonly DependencyProperty GrayedTextProperty = DependencyProperty.Register("GrayedText", typeof(string), typeof(SearchControl), new PropertyMetadata(GUIUtils.GetResource<string>("FilterControl_GrayedText", "")));
    public string GrayedText {
      get {
        return (string)GetValue(GrayedTextProperty);
      }
      set {
        SetValue(GrayedTextProperty, value);
      }
    }

    public static readonly DependencyProperty LeftContentProperty = DependencyProperty.Register("LeftContent", typeof(object), typeof(SearchControl));
    public object LeftContent {
      get {
        return GetValue(LeftContentProperty);
      }
      set {
        SetValue(LeftContentProperty, value);
      }
    }

    /// <summary>
    /// The default is true, but the change callback runs only when the effective value changes, so
    /// the subtle styles below are applied only after the value goes from false back to true.
    /// </summary>
    public static readonly DependencyProperty IsSubtleFilterBoxProperty = DependencyProperty.Register("IsSubtleFilterBox", typeof(bool), typeof(SearchControl), new PropertyMetadata(true, OnIsSubtleFilterBoxChanged));

    public bool IsSubtleFilterBox {
      get { return (bool)GetValue(IsSubtleFilterBoxProperty); }
      set { SetValue(IsSubtleFilterBoxProperty, value); }
    }

    private static void OnIsSubtleFilterBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      SearchControl ctrl = d as SearchControl;
      if ((bool)e.NewValue) {
        // Each lookup is cast with as, so a resource that is not a Style yields null and clears
        // the style of that part.
        Style searchBoxGlobalBackgroundStyle = GUIUtils.GetResource("Style_subtleFilterBoxGlobalBackground_WithAddToFilter_withAlarmingState") as Style;
        Style searchBoxGrayedTextStyle = GUIUtils.GetResource("Style_FilterBox_Subtle_Gray") as Style;
        Style searchBoxNormalTextStyle = GUIUtils.GetResource("Style_FilterBox_Subtle_Regular") as Style;
        Style searchBoxClearStyle = GUIUtils.GetResource("Style_FilterBox_Subtle_ClearButton") as Style;
        Style parentPanelStyle = GUIUtils.GetResource("Style_SearchControl_SubtleFilterBox_MainPanel") as Style;
        ctrl.searchBoxGlobalBackground.Style = searchBoxGlobalBackgroundStyle;
        ctrl.filterInfoText.GrayedTextBoxStyle = searchBoxGrayedTextStyle;
        ctrl.filterInfoText.NormalTextBoxStyle = searchBoxNormalTextStyle;
        ctrl.filterInfoText.XButtonStyle = searchBoxClearStyle;
        ctrl.parentPanel.Style = parentPanelStyle;
       }
      else {
        Style searchBoxGlobalBackgroundStyle = GUIUtils.GetResource("Style_SearchFilterBox_Background") as Style;
        Style searchBoxGrayedTextStyle = GUIUtils.GetResource("Style_FilterBox_Gray_Right") as Style;
        Style searchBoxNormalTextStyle = GUIUtils.GetResource("Style_FilterBox_Regular_Right") as Style;
        Style searchBoxClearStyle = GUIUtils.GetResource("Style_FilterBox_ClearButton") as Style;

        // FindResource throws if the key is absent, and the cast requires the resource to be a
        // double.
        double toolbarHeight = (double)Application.Current.FindResource("ToolbarSearchControlHeight");

        ctrl.searchBoxGlobalBackground.Style = searchBoxGlobalBackgroundStyle;
        ctrl.filterInfoText.GrayedTextBoxStyle = searchBoxGrayedTextStyle;
        ctrl.filterInfoText.NormalTextBoxStyle = searchBoxNormalTextStyle;
        ctrl.filterInfoText.XButtonStyle = searchBoxClearStyle;
        ctrl.parentPanel.Height = toolbarHeight;
        // NaN lets the text box size itself to its layout instead of a fixed width.
        ctrl.filterInfoText.Width = double.NaN;
        ctrl.searchFieldIndicatorIcon.Visibility = Visibility.Visible;
      }
    }

    /// <summary>
    /// InitializeComponent creates the named parts that OnIsSubtleFilterBoxChanged restyles.
    /// </summary>
    public SearchControl() {
      InitializeComponent();
    }
  }
}
