/*
 * Fills an album cover view model with fixed sample text and two sample covers. The first has an
 * empty Cover string and the second is "multi", and the second is made current.
 */
namespace CytaRo
{
    using MOP;

    public class DesignTimeAlbumCoverViewModel : AlbumCoverViewModel
    {
        public DesignTimeAlbumCoverViewModel()
        {
            this.Title = "Title album cover";
            this.MainInstruction = "Main instruction";
            var info1 = new AlbumCoverInfo();
            info1.Cover = "";
            info1.Description = "empty";
            this.AvailableCovers.Add(info1);

            var info2 = new AlbumCoverInfo();
            info2.Cover = "multi";
            info2.Description = "multi";
            this.AvailableCovers.Add(info2);

            this.CurrentCover = info2;
        }
    }
}
