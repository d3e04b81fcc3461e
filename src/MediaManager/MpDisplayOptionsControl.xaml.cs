/*
 * Initializes the display options panel and attaches the context menu defined in its resources to
 * the display options button.
 */
using BelsaTra.Utils;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public partial class MpDisplayOptionsControl : UserControl
    {
        public MpDisplayOptionsControl()
        {
            InitializeComponent();

            ButtonDisplayOptions.attachContextMenu(GUIUtils.GetResource("ContextMenuDisplayOptions", Resources) as ContextMenu);
        }
    }
}
