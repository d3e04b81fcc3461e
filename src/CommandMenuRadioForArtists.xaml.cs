/*
 * Context menu for artist list items. Its single click handler makes sure the clicked item is an
 * artist item without navigation, wrapping the item's artist data if needed, and sends it to the
 * business logic as a server request that is ignored and retried if the network is lost.
 */
using TormeraComponents;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using System.Windows;

namespace CytaRo
{
    public partial class CommandMenuRadioForArtists : CommandMenu
    {
        public AutoRipContext.RTBusinessLogic BusinessLogic { get; set; }

        public CommandMenuRadioForArtists()
        {
            InitializeComponent();
        }

        #region Menu Item Click Listeners

        private void ShowStationsForArtist_Click(object sender, RoutedEventArgs e)
        {
            AutoRipContext.RTListArtistItem listItem = (sender as CommandMenuItem).FirstRelatedItem as AutoRipContext.RTListArtistItem;

            // the server request is sent with an artist item without navigation
            if (!(listItem is AutoRipContext.RTListArtistItem_WithoutNavigation))
                listItem = new AutoRipContext.RTListArtistItem_WithoutNavigation(listItem.JDataListItem as jData.broadcast.Artist);

            // When BusinessLogic has not been set, the click does nothing.
            BusinessLogic?.doServerRequest(ServerRequestType.eIgnoreAndRetryOnNetworkLost, listItem);
        }

        #endregion Menu Item Click Listeners
    }
}
