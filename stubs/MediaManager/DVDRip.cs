// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace DVDRip
{
    public partial class DVDRipDataModel
    {
        public bool IsDvdPresent { get; set; }
    }

    public partial interface IDVDRipBusinessLogic
    {

        void onNextStep();
        object getDataModel();
    }

}
