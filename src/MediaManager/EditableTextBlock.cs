/*
 * Text block variant of EditableTextBase whose text binding can carry a format string. Setting
 * StringFormat calls the inherited CreateTextBinding. The OnInitializeTextBinding override copies
 * the current StringFormat onto the binding it is handed, so a new format replaces the old one.
 */
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager;

public class EditableTextBlock : EditableTextBase
{
    public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(EditableTextBlock), new PropertyMetadata(null, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        (d as EditableTextBlock)?.CreateTextBinding();
    }));

    public string? StringFormat
    {
        get
        {
            return (string?)GetValue(StringFormatProperty);
        }
        set
        {
            SetValue(StringFormatProperty, value);
        }
    }

    static EditableTextBlock()
    {
        // Makes the theme look up a default style keyed by this type instead of the base type's.
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditableTextBlock), new FrameworkPropertyMetadata(typeof(EditableTextBlock)));
    }

    protected override void OnInitializeTextBinding(Binding binding)
    {
        // A null StringFormat leaves the bound value unformatted.
        binding.StringFormat = StringFormat;
    }
}
