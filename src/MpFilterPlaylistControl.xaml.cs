/*
 * Code-behind for a playlist filter bar. The close button flips IsShowFilterbar on the
 * CurrentPlaylistDataModel in DataContext, and the artist button passes that model with
 * FilterByArtist to the business logic. The business logic field starts null, so
 * setMiniPlayerBusinessLogic must be called before the artist button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using MOP;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.BaseServices.DebugUtils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MpFilterPlaylistControl.xaml
    /// </summary>
    public partial class MpFilterPlaylistControl : BelsaTra.RSControls.UserControlEx
    {
        public MpFilterPlaylistControl()
        {
            // Initialisation runs inside two nested trace scopes, and the inner one covers only
            // InitializeComponent.
            using (new ScopedTraceNET("MpFilterPlaylistControl.InitializeComponent"))
            {
                using (new ScopedTraceNET("InitializeComponent"))
                {
                    this.InitializeComponent();
                }
            }
        }

        IMiniPlayerBusinessLogic bussinessLogic = null;
        public void setMiniPlayerBusinessLogic(IMiniPlayerBusinessLogic bl)
        {
            bussinessLogic = bl;
        }

        private void buttonCloseFilter_Click(object sender, RoutedEventArgs e)
        {
            CurrentPlaylistDataModel context = this.DataContext as CurrentPlaylistDataModel;
            // The value is toggled, not cleared, so the same handler would also reopen the bar.
            context.IsShowFilterbar = !context.IsShowFilterbar;
        }

        private void buttonFilterByArtist_Click(object sender, RoutedEventArgs e)
        {
            CurrentPlaylistDataModel context = this.DataContext as CurrentPlaylistDataModel;
            bussinessLogic.onButtonClicked(context, MiniPlayerButtons.FilterByArtist);
        }


    }
}
