using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// The list of playlists of the playlists tab; its DataContext is the MiniPlayerDataModel. The
    /// tab view handles the list's selection, focus and in-place rename.
    /// </summary>
    public partial class PlaylistsControl : UserControl
    {
        MOP.IMiniPlayerBusinessLogic bussinessLogic;

        public PlaylistsControl()
        {
            InitializeComponent();
        }

        public void setMiniPlayerBusinessLogic(MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
            this.bussinessLogic = bussinessLogic;
        }
    }
}
