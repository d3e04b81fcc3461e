using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// The list of playlists of the playlists tab; its DataContext is the MiniPlayerDataModel. The
    /// tab view handles the list's selection, focus and in-place rename.
    /// </summary>
    public partial class PlaylistsControl : UserControl
    {
        public PlaylistsControl()
        {
            InitializeComponent();
        }

        /// <summary>The list keeps no business logic: the tab view handles its selection and edits.</summary>
        public void setMiniPlayerBusinessLogic(MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
        }
    }
}
