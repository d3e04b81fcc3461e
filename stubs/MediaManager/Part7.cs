// Stand-in for the product's Dialog_API and BelsaTra.Utils libraries: only the members that this program uses.
namespace Dialog_API
{
    public partial class DialogAPI
    {
        public static DialogAPI Instance { get; set; } = new DialogAPI();

        public void DoProprietaryWindowPositioning(BelsaTra.RSControls.WPFWindow arg1, object sizeData, object positionData, bool isFrameless)
        {
        }

        public void StopNotifyingAfterActivity()
        {
        }

        public void NotifyAfterActivity(System.Action arg1, bool arg2)
        {
        }

        public void initializeTestingToolSession(TormeraComponents.MessagingTestToolLicenseManager testLicenseManager)
        {
        }

        public void ReportToServer(object vERSION_COMPATIBILITY)
        {
        }

        public void SetStartupOver()
        {
        }

        public void TormeraIsClosing(bool arg1)
        {
        }

        public void ShowBuyNowDialog()
        {
        }
    }

    public partial class General
    {
        public string content { get; set; }
        public string caption { get; set; }
        public bool modal { get; set; }
    }

    public partial class PreBuyNowFeatureTexts
    {
        public string Caption { get; set; }
        public string MainInstruction { get; set; }
        public string Description { get; set; }
        public string LinkText { get; set; }
        public string UrlHyperlink { get; set; }
        public string TextButtonOK { get; set; }
        public string TextButtonCancel { get; set; }
    }
}

namespace BelsaTra.Utils
{
    public partial class UserConfirmationDialogsManager
    {
        public static System.Func<BelsaTra.Utils.ICommonConfig, bool> LegalWarning_MusicWishes_Delegate { get; set; }
    }
}

namespace MusicTelevision
{
    public partial class NewChannel
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Genre { get; set; }
        public string CountryCode { get; set; }
    }

    public partial class CountryDictionary : System.Collections.Generic.Dictionary<string, string>
    {
    }

    public partial class MusicTelevisionBusinessLogic
    {
        public bool TestChannel(MusicTelevision.NewChannel newChannel)
        {
            return false;
        }
    }
}

namespace ImproveFiles
{
    public partial class ImproveFilesBusinessLogic : IImproveFilesBs
    {
    }

    public partial class Vm
    {
        public System.Collections.Generic.List<ImprovementJobParent> AllLocalJobs { get; set; } = new System.Collections.Generic.List<ImprovementJobParent>();
    }

    public partial class ProgressInfo
    {
        public bool IsResuming { get; set; }
        public bool IsPausing { get; set; }
    }
}

namespace TormeraComponents
{
    public partial class LicenseEditDialogParams
    {
        public bool showModal { get; set; }
        public string captionOverride { get; set; }
        public string contentOveride { get; set; }
        public object dialogAPIPosistioningData { get; set; }
        public System.Action actionAfterDialogClosing { get; set; }
        public System.Windows.Window owner { get; set; }
    }
}
