using System.Windows.Controls;

namespace CytaRo.MediaManager;

/// <summary>
/// Interaction logic for FbSubHeaderUserControl.xaml
/// </summary>
public partial class FbSubHeaderUserControl : UserControl
{
    /// <summary>
    /// Only loads the XAML; the panel defines no content of its own.
    /// </summary>
    public FbSubHeaderUserControl()
    {
        InitializeComponent();
    }
}
