/*
 * Subclass of WishesStationsQualityInfos that adds nothing beyond a parameterless constructor.
 */
using TormeraComponents;
using BelsaTra.RSControls;


namespace CytaRo
{
    public class ManageStationsDialogDataModel_DesignMode : WishesStationsQualityInfos
    {
        public ManageStationsDialogDataModel_DesignMode()
        {
        }
    }
}//NS
