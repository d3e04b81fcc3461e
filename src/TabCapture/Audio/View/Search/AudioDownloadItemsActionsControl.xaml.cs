/*
 * Code-behind for a WPF user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Audio.View.Search;


public partial class AudioDownloadItemsActionsControl : UserControl
{
    public AudioDownloadItemsActionsControl()
    {
        InitializeComponent();
    }
}
