/*
 * Opens the artist browser window for the wishlist on demand, creating it lazily and reusing it on
 * later requests. The last tab reported through onCurrentTabChanged sets the window's default
 * action, both on every open and immediately when a window already exists. onClose closes the
 * window and stops the data model; after that, open requests do nothing because the model is null.
 */
using System;
using TormeraComponents;
using ManagedInterfaces;

namespace CytaRo.ArtistBrowser
{
    internal class ArtistBrowserOpener : Wishlist.IArtistBrowserOpener
    {
        private ArtistBrowserDataModelBase dataModel;
        /// <summary>
        /// Kept even while no window exists, so a window created later starts with the correct
        /// default action.
        /// </summary>
        private ETabButtonsSelection curentSelectedTab;
        private ArtistBrowserWindow artistBrowserWindow = null;
        private Wishlist.WishlistChangesNotifier wishlistChangesNotifier;

        internal ArtistBrowserOpener(ArtistBrowserDataModelBase dataModelArtistBrowser, Wishlist.WishlistChangesNotifier wishlistChangesNotifier)
        {
            dataModel = dataModelArtistBrowser;
            this.wishlistChangesNotifier = wishlistChangesNotifier;
        }

        internal void onCurrentTabChanged(ETabButtonsSelection newTabType)
        {
            curentSelectedTab = newTabType;
            if (artistBrowserWindow != null) artistBrowserWindow.SetDefaultActionBasedOnTab(curentSelectedTab);
        }

        internal void onClose()
        {
            if (artistBrowserWindow != null)
            {
                artistBrowserWindow.Close();
                // Nulling the field makes a later open build a fresh window instead of using the
                // closed one.
                artistBrowserWindow = null;
            }
            if(dataModel != null)
            {
                dataModel.Stop();
                dataModel = null;
            }
        }

        void Wishlist.IArtistBrowserOpener.openArtistBrowser(string searchForSimilarArtists)
        {
            // Without a data model (for example after onClose) or without a notifier, the request
            // is ignored.
            if(dataModel != null && wishlistChangesNotifier != null)
            {
                if (artistBrowserWindow == null)
                {
                    artistBrowserWindow = new ArtistBrowserWindow(dataModel, wishlistChangesNotifier);
                }
                artistBrowserWindow.SetDefaultActionBasedOnTab(curentSelectedTab);
                artistBrowserWindow.PopUp();
                // The similar-artists search runs only after PopUp, and is skipped for a null or
                // empty name.
                if (!String.IsNullOrEmpty(searchForSimilarArtists))
                {
                    artistBrowserWindow.artistViewControl.OnSimilarArtists(searchForSimilarArtists);
                }
            }
        }
    }
}
