using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InternalRecording;

/// <summary>
/// WindowActionsControl.xaml 的 Code Behind
/// </summary>
public partial class WindowActionsControl : UserControl
{
    public WindowActionsControl()
    {
        // Loads the XAML-declared controls; nothing else happens here.
        InitializeComponent();
    }
}
