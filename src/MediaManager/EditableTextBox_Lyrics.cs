using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;

namespace CytaRo.MediaManager;

public class EditableTextBox_Lyrics : EditableTextBox
{
    /// <summary>
    /// Raised after the wrap mode has been re-evaluated, with this control as sender rather than
    /// the inner text box.
    /// </summary>
    public event TextChangedEventHandler? TextChanged;

    /// <summary>
    /// Configures the inner normal text box for multi-line entry; runs again whenever the template
    /// is reapplied.
    /// </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        if (InfoTextBox != null)
        {
            WPFTextBox innerTextBox = InfoTextBox.TextBoxNormal;
            innerTextBox.TextChanged += OnTextChanged;
            innerTextBox.AcceptsReturn = true;
            innerTextBox.VerticalContentAlignment = VerticalAlignment.Top;
            innerTextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

            // Applies the wrap rule to text that is already present, since no TextChanged fires
            // for it here.
            OnNormalTextChanged();

            // This will shift the display still a bit up to match perfectly the position of the text; but in most cases this is hidden.
            InfoTextBox.TextBoxGrayed.VerticalAlignment = VerticalAlignment.Top;
        }
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        OnNormalTextChanged();

        // Forward to listeners
        TextChanged?.Invoke(this, e);
    }

    private void OnNormalTextChanged()
    {
        // Null until a template supplying InfoTextBox has been applied.
        TextBox? innerTextBox = InfoTextBox?.TextBoxNormal;
        if (innerTextBox == null)
        {
            return;
        }

        // Dynamically adjust behaviour of the text box once a threshold has been reached for performance reasons
        if (innerTextBox.Text.Length > 2000 || innerTextBox.LineCount > 500)
        {
            // Above 2000 characters or 500 lines wrapping is switched off and a horizontal scroll
            // bar shown instead; shrinking back below both limits restores wrapping.
            innerTextBox.TextWrapping = TextWrapping.NoWrap;
            innerTextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
        }
        else
        {
            innerTextBox.TextWrapping = TextWrapping.Wrap;
            innerTextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
        }
    }
}
