/*
 * Code-behind for a user control; the constructor loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace CytaRo.MediaManager;

public partial class MusicDisplayOptions : UserControl
{
    public MusicDisplayOptions()
    {
        InitializeComponent();
    }
}
