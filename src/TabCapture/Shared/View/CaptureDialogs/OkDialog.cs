/*
 * Modal dialog showing a title, message and description; when narrowWindow is true its maximum
 * width is capped at 384, otherwise the current MaxWidth is kept.
 */
using BelsaTra.RSControls;
using System.Windows;

namespace CytaRo.TabCapture.Shared.View.CaptureDialogs;

public partial class OkDialog : WPFDialog
{
    private const double MaxWidthForNarrowWindow = 384d;

    public OkDialog(string title, string message, string description, bool narrowWindow)
    {
        InitializeComponent();
        Title = title;
        messageTextBlock.Text = message;
        descriptionTextBlock.Text = description;
        MaxWidth = narrowWindow ? MaxWidthForNarrowWindow : MaxWidth;
    }
}
