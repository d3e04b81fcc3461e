// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace NewArtistBrowser
{
    public partial class SimilarArtist
    {

        public double NormalizedWeight { get; set; }

        public bool IsMainItem { get; set; }

        public double NormalizedSimilarity { get; set; }

        public SimilarArtist(NewArtistBrowser.ArtistData arg1, int arg2)
        {
            Data = arg1;
        }

        public SimilarArtist()
        {
        }
        public NewArtistBrowser.ArtistData Data { get; set; }
    }

    public partial class ArtistBrowserUserControl : System.Windows.Controls.UserControl
    {
        public void TogglePin()
        {
        }

        public static void applySkinToAllInstances()
        {
        }

        public static void setEnhancedVAB(object arg1)
        {
        }

        private System.Action actionTriggerAutoplayInOwner;

        public void setActionTriggerAutoplayInOwner(System.Action setFocusOnAlbumsAndPlayFirstAvailableItem)
        {
            actionTriggerAutoplayInOwner = setFocusOnAlbumsAndPlayFirstAvailableItem;
        }

        public NewArtistBrowser.CommandMenuInfo CommandMenu { get; set; } = new NewArtistBrowser.CommandMenuInfo();

        public object GetArtists { get; set; }



        public void setDisplayNameColorScheme(System.Collections.Generic.Dictionary<string, string> nameColorDict)
        {
        }

        public void setOtherArtistsDataProvider(MOP.MoArtistDataProvider instance)
        {
        }

        private System.Action<NewArtistBrowser.ArtistData, bool> selectNewArtistAction;

        public void setSelectNewArtistAction(System.Action<NewArtistBrowser.ArtistData, bool> selectNewArtist)
        {
            selectNewArtistAction = selectNewArtist;
        }



        public void clearData()
        {
        }

        public void setMainArtist(string arg1, bool arg2, bool arg3)
        {
        }

        public NewArtistBrowser.SliderBorder SliderBorder { get; set; } = new NewArtistBrowser.SliderBorder();

        public void setStartingArtists(object arg1)
        {
        }

        public void setDataModel(object arg1)
        {
        }
    }

    public partial class ArtistsDataProvider
    {

        public static NewArtistBrowser.InstanceUsedByAllOthersExceptMO InstanceUsedByAllOthersExceptMO { get; set; } = new NewArtistBrowser.InstanceUsedByAllOthersExceptMO();
    }

    public partial class InstanceUsedByAllOthersExceptMO
    {
        public NewArtistBrowser.ArtistData getArtistDataByName_Synch(string artist)
        {
            return new NewArtistBrowser.ArtistData(artist);
        }
    }


    /// <summary>What the artist browser knows of one artist.</summary>
    public partial class ArtistData
    {
        public string ArtistUID { get; set; }

        public string DisplayNameColorKey { get; set; }

        public string DisplayName { get; set; }

        public string ArtistName { get; set; }

        public object ImageUriString { get; set; }

        public ArtistData(string arg1)
        {
            ArtistName = arg1;
        }

        public ArtistData()
        {
        }
    }



    public partial class CommandMenuInfo
    {
        public void Initialize(SearchMusic.SearchMusicBusinessLogic logic, GlobalPlayer.PlayList playListTracks)
        {
        }
    }

    public partial class SliderBorder
    {
        public System.Windows.Visibility Visibility { get; set; }
    }


}
