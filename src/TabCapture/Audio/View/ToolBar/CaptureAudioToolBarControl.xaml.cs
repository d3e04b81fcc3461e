/*
 * Toolbar control code-behind that exposes a context menu taken from its own resources.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Audio.View.ToolBar;


public partial class CaptureAudioToolBarControl : UserControl
{
    public ContextMenu globalContextMenu { get; private set; }

    public CaptureAudioToolBarControl()
    {
        InitializeComponent();

        // Runs after InitializeComponent, which loads the XAML resources; the as-cast leaves the
        // property null if the resource isn't a ContextMenu.
        globalContextMenu = BelsaTra.Utils.GUIUtils.GetResource("captureAudioToolBarContextMenu", Resources) as ContextMenu;
    }
}
