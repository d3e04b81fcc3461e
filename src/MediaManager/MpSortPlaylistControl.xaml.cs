/*
 * Initializes the playlist sort panel and attaches the sort context menu from its resources to the
 * sort button.
 */
using BelsaTra.Utils;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public partial class MpSortPlaylistControl : UserControl
    {
        public MpSortPlaylistControl()
        {
            InitializeComponent();

            ButtonSort.attachContextMenu(GUIUtils.GetResource("ContextMenuSort", Resources) as ContextMenu);
        }
    }
}
