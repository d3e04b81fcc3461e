using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.Search;

/// <summary>
/// VideoDownloadItemsActionsControl.xaml 的 Code Behind
/// </summary>
public partial class VideoDownloadItemsActionsControl : UserControl
{
    public VideoDownloadItemsActionsControl()
    {
        // Loads the controls declared in the XAML; no other setup happens here.
        InitializeComponent();
    }
}
