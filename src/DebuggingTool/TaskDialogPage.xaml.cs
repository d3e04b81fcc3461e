using System.Windows.Controls;

namespace CytaRo.DebuggingTool;

/// <summary>
/// Interaction logic for TaskDialogPage.xaml
/// </summary>
public partial class TaskDialogPage : UserControl
{
    public TaskDialogPage()
    {
        // Loads the markup from TaskDialogPage.xaml; the page has no code-behind logic.
        this.InitializeComponent();
    }
}
