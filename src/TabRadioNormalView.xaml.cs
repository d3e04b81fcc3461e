using System.Windows.Controls;
using TormeraComponents.AutoRipContext;
using TormeraComponents.Radio_Database;

namespace CytaRo
{
    /// <summary>
    /// Normal view of the radio tab: the radio toolbar over the current station's header and the
    /// station view.
    /// </summary>
    public partial class TabRadioNormalView : UserControl
    {
        private readonly MassRippingDataModel massRippingDataModel = new MassRippingDataModel();

        public TabRadioNormalView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the tab gets the radio business logic, before the station view is loaded.
        /// </summary>
        public void SetBusinessLogic(RTBusinessLogic businessLogic)
        {
            Models.RTBusinessLogicInstance = businessLogic;
            Models.RTListDataContextInstance = businessLogic.DataModel.RipDataContext;
            singleStationHeader.DataContext = Models.RTListDataContextInstance;
            radioSingleStation.DataContext = Models.RTListDataContextInstance.CurrentSingleStation;
        }

        /// <summary>
        /// Opens the station-list job dialog, which starts the automatic recording or changes its
        /// limits while it runs.
        /// </summary>
        public void StartOrChange_RecordingJob()
        {
            new DlgMassRippingJob(Models.RTBusinessLogicInstance, massRippingDataModel).ShowDialog();
        }

        /// <summary>
        /// The dashboard and the item display hand the station's stream item.
        /// </summary>
        public void navigateToItemOnTabActivation(object item)
        {
            Models.RTBusinessLogicInstance.NewApiNavigate2SingleStation(item as RadioStreamItem);
        }
    }
}
