/*
 * Subclass of ArtistBrowserUserControlDataModel whose constructor adds no setup of its own.
 */
namespace NewArtistBrowser
{
    internal class DesignTimeArtistBrowserUserControlDataModel : ArtistBrowserUserControlDataModel
    {
        public DesignTimeArtistBrowserUserControlDataModel()
        {
            
        }
    }
}
