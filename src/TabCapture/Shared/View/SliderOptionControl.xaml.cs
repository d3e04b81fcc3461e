/*
 * A WPF control whose code-behind only registers five dependency properties for its XAML to bind
 * to: value text, description text, a visibility flag for each of those, and tooltip text. The
 * text properties default to an empty string and both flags default to true, so a control with
 * nothing set shows both empty fields. It has no logic of its own, and values arrive through
 * bindings or setters.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View;

/// <summary>
/// Interaction logic for SliderOptionControl.xaml
/// </summary>
public partial class SliderOptionControl : UserControl
{
    public SliderOptionControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// WPF bindings and styles call SetValue directly and skip the CLR wrapper below, so logic
    /// added to a wrapper setter would not run for bound values.
    /// </summary>
    public static readonly DependencyProperty OptionValueProperty = DependencyProperty.Register(
        "OptionValue", typeof(string), typeof(SliderOptionControl),
        new UIPropertyMetadata(string.Empty));

    public string OptionValue
    {
        get => (string)GetValue(OptionValueProperty);
        set => SetValue(OptionValueProperty, value);
    }

    public static readonly DependencyProperty OptionDescriptionProperty = DependencyProperty.Register(
        "OptionDescription", typeof(string), typeof(SliderOptionControl),
        new UIPropertyMetadata(string.Empty));

    public string OptionDescription
    {
        get => (string)GetValue(OptionDescriptionProperty);
        set => SetValue(OptionDescriptionProperty, value);
    }

    /// <summary>
    /// Defaults to true, so the value is shown unless a user of the control sets this to false.
    /// </summary>
    public static readonly DependencyProperty IsOptionValueVisibleProperty = DependencyProperty.Register(
        "IsOptionValueVisible", typeof(bool), typeof(SliderOptionControl),
        new UIPropertyMetadata(true));

    public bool IsOptionValueVisible
    {
        get => (bool)GetValue(IsOptionValueVisibleProperty);
        set => SetValue(IsOptionValueVisibleProperty, value);
    }

    public static readonly DependencyProperty IsOptionDescriptionVisibleProperty = DependencyProperty.Register(
        "IsOptionDescriptionVisible", typeof(bool), typeof(SliderOptionControl),
        new UIPropertyMetadata(true));

    public bool IsOptionDescriptionVisible
    {
        get => (bool)GetValue(IsOptionDescriptionVisibleProperty);
        set => SetValue(IsOptionDescriptionVisibleProperty, value);
    }

    /// <summary>
    /// Defaults to an empty string, not null, so a tooltip bound to this gets text even when
    /// nothing is set.
    /// </summary>
    public static readonly DependencyProperty OptionToolTipTextProperty = DependencyProperty.Register(
        "OptionToolTipText", typeof(string), typeof(SliderOptionControl),
        new UIPropertyMetadata(string.Empty));

    public string OptionToolTipText
    {
        get => (string)GetValue(OptionToolTipTextProperty);
        set => SetValue(OptionToolTipTextProperty, value);
    }
}
