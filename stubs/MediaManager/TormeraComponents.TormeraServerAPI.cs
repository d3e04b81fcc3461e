// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.TormeraServerAPI
{
    public partial class ArtistBrowserAPI
    {

        public static TormeraComponents.TormeraServerAPI.GetArtistsByNameData getArtistsByNameData(string filter, int arg2, object arg3, bool arg4)
        {
            return default;
        }
        public static TormeraComponents.TormeraServerAPI.GetAlbumsOfArtist getAlbumsOfArtist(string uid, object arg2)
        {
            return default;
        }
    }

    public partial class DiscoveryAPI
    {
        public static void setTestServer(string normalText)
        {
        }
    }

    public partial class DragAndDropAPI
    {

        public static TormeraComponents.TormeraServerAPI.EDropPosition eDropPosition { get; set; }

        public partial class DropTargetItem
        {

        public DropTargetItem(string arg1, object wishlist, string arg3, string arg4, string arg5)
        {
        }
        public DropTargetItem()
        {
        }
        }
        public partial class DragSourceItem
        {

        public DragSourceItem(string arg1, object wish, string arg3, string arg4)
        {
        }
        public DragSourceItem()
        {
        }
        }

        public static TormeraComponents.TormeraServerAPI.DropItems DropItems(System.Collections.Generic.List<TormeraComponents.TormeraServerAPI.DragAndDropAPI.DragSourceItem> dragSourceItems, TormeraComponents.TormeraServerAPI.DragAndDropAPI.DropTargetItem dropTargetItem)
        {
            return default;
        }
    }

    public partial class EditorialAPI
    {

        public static bool setStagingServer(string server)
        {
            return default;
        }

        public static System.Collections.IEnumerable getStagedMachines(string stage, string scope)
        {
            return default;
        }

        public static void removeStagedMachines(string empty, string scope, System.Collections.Generic.List<string> arg3)
        {
        }
        public static void addStageMachines(string stage, string scope, System.Collections.Generic.List<string> arg3)
        {
        }
    }

    public partial class FacebookAPI
    {

        public enum UpdateAccountResponseType
        {
        OK,
        }

        public partial class UpdateAccountResponse
        {

        public object isFbTemporaryAccount { get; set; }

        public object fbUsername { get; set; }
        public TormeraComponents.TormeraServerAPI.FacebookAPI.UpdateAccountResponseType type { get; set; }
        }
        public enum ShareResponseType
        {
        OK,
        ERROR_FB_CONNECTION_NOT_FOUND,
        WARNING_NOT_FB_ACCOUNT,
        WARNING_NOT_FB_TEMP_ACCOUNT,
        ERROR_UNKNOWN,
        }

        public static TormeraComponents.TormeraServerAPI.FacebookAPI.UpdateAccountResponse updateAccount(string token, bool arg2)
        {
            return default;
        }

        public static TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType sharePodcastOnFacebook(string id4Share, string message)
        {
            return default;
        }

        public static TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType shareRadioStationOnFacebook(string id4Share, string message)
        {
            return default;
        }
    }

    public partial class RadioAPI
    {
        public static object Count(object arg1)
        {
            return new TormeraComponents.TormeraServerAPI.TormeraServerBaseAPI();
        }
    }

    public partial class TVProgramsAPI
    {
        public static System.Threading.Tasks.Task<System.Collections.Generic.List<BelsaTra.RSControls.TvGroupAvailabilities>> getAvailabilities(string selectedCountryCode)
        {
            return default;
        }
    }

    public partial class TormeraServerBaseAPI
    {

        public static TormeraComponents.TormeraServerAPI.ResourceType ResourceType { get; set; }

        public static TormeraComponents.TormeraServerAPI.CurrentSession GetCurrentSession()
        {
            return default;
        }
        public static object CurrentUserId { get; set; }

        public object Request()
        {
            return default;
        }
    }

    public partial class UserAPI
    {

        public partial class UserDevices
        {
        public System.Collections.Generic.List<UserDevice> devices { get; set; } = new System.Collections.Generic.List<UserDevice>();
        }

        public static System.Threading.Tasks.Task deleteClientInstallations(UserDevice d)
        {
            return default;
        }
        /// <summary>The account's devices; the account server is absent, so there are none.</summary>
        public static System.Threading.Tasks.Task<BelsaTra.Utils.UserAccountDetails> getUserDevicesAsync()
        {
            return System.Threading.Tasks.Task.FromResult(new BelsaTra.Utils.UserAccountDetails());
        }

        /// <summary>Redeems a credits licence; the licence server is absent, so every licence is refused.</summary>
        public static System.Threading.Tasks.Task<(TormeraComponents.TormeraServerAPI.AvecInfo avecInfo, BelsaTra.Utils.RedeemResult result)> redeemAsync(string normalText)
        {
            return System.Threading.Tasks.Task.FromResult<(TormeraComponents.TormeraServerAPI.AvecInfo, BelsaTra.Utils.RedeemResult)>((null, BelsaTra.Utils.RedeemResult.InvalidLicense));
        }
    }

    public partial class CurrentSession
    {

        public string ServerVersion { get; set; }
        public string TormeraServer { get; set; }
    }

    public partial class DropItems
    {
        public void Request()
        {
        }
    }

    public partial class EDropPosition
    {
        public TormeraComponents.TormeraServerAPI.INSIDE INSIDE { get; set; }
    }

    public partial class GetAlbumsOfArtist
    {
        public System.Collections.Generic.List<jData.media.Album> data { get; set; }
    }

    public partial class GetArtistsByNameData
    {
        public System.Collections.Generic.List<jData.media.Artist> data { get; set; }
    }

    public partial class ResourceType
    {

        public object Wishlist { get; set; }
        public object Wish { get; set; }
    }


    public partial class Devices
    {
    }

    public partial class INSIDE
    {
    }

}
