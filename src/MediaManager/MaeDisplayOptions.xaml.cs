/*
 * Code-behind for a user control; the constructor loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace CytaRo.MediaManager;

public partial class MaeDisplayOptions : UserControl
{
    public MaeDisplayOptions()
    {
        InitializeComponent();
    }
}
