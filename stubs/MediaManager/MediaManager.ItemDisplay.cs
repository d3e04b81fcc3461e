// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.ItemDisplay
{
    public partial class DisplayItem_DataModel
    {

        // the kernel's one current display item and list, kept by the item display's model
        public static object CurrentDisplayItem => SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayItem;
        public static GlobalPlayer.PlayList CurrentDisplayList => SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList as GlobalPlayer.PlayList;

        public static void setDisplayItemNEW(object arg1)
        {
            TormeraComponents.ItemDisplayAndPlayerBusinessLogic.Instance.setCurrentDisplayItem(null, arg1 as SolneTor.ItemDisplayData);
        }
    }

    public partial class GapSubtitleItemVm
    {
        public bool CanAddEntry { get; set; }
    }

    public partial class GroupRichItem
    {
        public System.Collections.Generic.IEnumerable<object> Tracks { get; set; }
    }

    public partial interface ICustomItemDisplayDataProvider : MediaManager.ViewModel.IFilesProvider
    {
        SolneTor.ItemDisplayData getDisplayItem();
    }

    public enum InitialRelatedItems
    {
    }

    public partial class ItemDisplayFactory
    {
        public static object New(MediaFileVm file)
        {
            return default;
        }
    }

    public partial class MediaFileItemDisplayData
    {
        public MediaManager.ItemDisplay.MediaFileVmInfo MediaFileVm { get; set; }
    }

    public partial class MultiMediaItemDisplayData
    {

        public MultiMediaItemDisplayData(System.Collections.Generic.IEnumerable<MediaFileVm> files)
        {
            Files.AddRange(files);
        }
        public MultiMediaItemDisplayData()
        {
        }
    }

    /// <summary>The display data of a file that is neither music nor video.</summary>
    public partial class OtherFileItemDisplayData : SolneTor.ItemDisplayData
    {
        public OtherFileVm OtherFileVm { get; set; } = new OtherFileVm();

        public string Description { get; set; }

        public int TrackNumber { get; set; }

        public string AlbumArtist { get; set; }
    }




    public partial class MediaFileVmInfo
    {
        public MediaManager.ItemDisplay.EntityInfo Entity { get; set; }
    }


    public partial class AlbumGroupRichItem
    {
        public MediaManager.ItemDisplay.ItemDisplayDataInfo3 ItemDisplayData { get; set; }

        public MediaManager.ItemDisplay.ArtistInfo Artist { get; set; }

        public MediaManager.ItemDisplay.AlbumInfo2 Album { get; set; }
    }




    public partial class EntityInfo
    {
        public MediaManager.ItemDisplay.VideoInfo3 Video { get; set; }
    }

    public partial class ItemDisplayDataInfo3
    {

        public int Year { get; set; }

        public object Album { get; set; }
        public object Artist { get; set; }
    }


    public partial class AlbumInfo2
    {
        public object Name { get; set; }
    }

    public partial class ArtistInfo
    {
        public object Name { get; set; }
    }

    public partial class VideoInfo3
    {
    }


}
