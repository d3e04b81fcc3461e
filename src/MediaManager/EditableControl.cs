/*
 * Shows a value either as a read-only EditableTextBlock or as an editable EditableTextBox, both
 * taken by name from the control template, and switches between them by IsInEditMode. Changes to
 * the mode or to either style act on the template parts through property-changed callbacks. Those
 * callbacks do nothing while a part is still null, so OnApplyTemplate replays all three once the
 * parts are found. That makes values set before the template exists take effect.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager;

public class EditableControl : EditableTextBase
{
    /// <summary>
    /// Defaults to false, so after the template is applied the text block shows and the text box is
    /// collapsed.
    /// </summary>
    public static readonly DependencyProperty IsInEditModeProperty = DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableControl), new PropertyMetadata(false, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        (d as EditableControl)?.OnIsInEditModeChanged();
    }));

    public static readonly DependencyProperty DisplayGrayedTextProperty = DependencyProperty.Register("DisplayGrayedText", typeof(string), typeof(EditableControl));

    public static readonly DependencyProperty EditableTextBlockStyleProperty = DependencyProperty.Register("EditableTextBlockStyle", typeof(Style), typeof(EditableControl), new PropertyMetadata(null, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        (d as EditableControl)?.OnEditableTextBlockStyleChanged();
    }));

    public static readonly DependencyProperty EditableTextBoxStyleProperty = DependencyProperty.Register("EditableTextBoxStyle", typeof(Style), typeof(EditableControl), new PropertyMetadata(null, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        (d as EditableControl)?.OnEditableTextBoxStyleChanged();
    }));

    public static readonly DependencyProperty ValidationRuleProperty = DependencyProperty.Register("ValidationRule", typeof(ValidationRule), typeof(EditableControl));

    public bool IsInEditMode
    {
        get
        {
            return (bool)GetValue(IsInEditModeProperty);
        }
        set
        {
            SetValue(IsInEditModeProperty, value);
        }
    }

    private void OnIsInEditModeChanged()
    {
        // If either part is missing, neither visibility is touched and the template's own settings
        // stay as they are.
        if (EditableTextBlock != null && EditableTextBox != null)
        {
            if (IsInEditMode)
            {
                EditableTextBlock.Visibility = Visibility.Collapsed;
                EditableTextBox.Visibility = Visibility.Visible;
            }
            else
            {
                EditableTextBlock.Visibility = Visibility.Visible;
                EditableTextBox.Visibility = Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// Filled only in OnApplyTemplate. It stays null if the template has no element of this type
    /// with this name, so every use checks for null first.
    /// </summary>
    public EditableTextBlock? EditableTextBlock { get; private set; } = null!;

    public EditableTextBox? EditableTextBox { get; private set; } = null!;

    public string? DisplayGrayedText
    {
        get
        {
            return (string?)GetValue(DisplayGrayedTextProperty);
        }
        set
        {
            SetValue(DisplayGrayedTextProperty, value);
        }
    }

    public Style EditableTextBlockStyle
    {
        get
        {
            return (Style)GetValue(EditableTextBlockStyleProperty);
        }
        set
        {
            SetValue(EditableTextBlockStyleProperty, value);
        }
    }

    private void OnEditableTextBlockStyleChanged()
    {
        // A null style is skipped, so clearing the property leaves the part's current style in
        // place.
        if (EditableTextBlockStyle != null && EditableTextBlock != null)
        {
            EditableTextBlock.Style = EditableTextBlockStyle;
        }
    }

    public Style EditableTextBoxStyle
    {
        get
        {
            return (Style)GetValue(EditableTextBoxStyleProperty);
        }
        set
        {
            SetValue(EditableTextBoxStyleProperty, value);
        }
    }

    private void OnEditableTextBoxStyleChanged()
    {
        if (EditableTextBoxStyle != null && EditableTextBox != null)
        {
            EditableTextBox.Style = EditableTextBoxStyle;
        }
    }

    public ValidationRule? ValidationRule
    {
        get
        {
            return (ValidationRule?)GetValue(ValidationRuleProperty);
        }
        set
        {
            SetValue(ValidationRuleProperty, value);
        }
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // FindName is matched on both name and type. An element named EditableTextBlock of another
        // type is ignored, and the property keeps its earlier value.
        if (Template.FindName("EditableTextBlock", this) is EditableTextBlock editableTextBlock)
        {
            EditableTextBlock = editableTextBlock;
        }

        if (Template.FindName("EditableTextBox", this) is EditableTextBox editableTextBox)
        {
            EditableTextBox = editableTextBox;
        }

        // The callbacks can fire before any template exists and then do nothing. Replaying them
        // here applies styles and the edit mode to the newly found parts.
        OnEditableTextBlockStyleChanged();
        OnEditableTextBoxStyleChanged();
        OnIsInEditModeChanged();
    }
}
