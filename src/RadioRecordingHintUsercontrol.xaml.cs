/*
 * Shows a recording hint panel whose close button is forwarded to the business logic. The arrow
 * image list is looked up from the control's resources at construction. The business logic arrives
 * later through SetBusinessLogic, which must happen before the close button is clicked.
 */
namespace CytaRo
{
    using System.Windows;
    using System.Windows.Controls;
    using TormeraComponents.AutoRipContext;
    using BelsaTra.RSControls;
    using BelsaTra.Utils;

    /// <summary>
    /// Interaction logic for RadioRecordingHintUsercontrol.xaml
    /// </summary>
    public partial class RadioRecordingHintUsercontrol : UserControl
    {
        private ImageList _arrowImageList;
        private RTBusinessLogic _businessLogic = null;

        public RadioRecordingHintUsercontrol()
        {
            InitializeComponent();

            // The as-cast leaves the field null if the resource is missing or is not an ImageList.
            this._arrowImageList = BelsaTra.Utils.GUIUtils.GetResource("ripperDownloadingImageListSmall", this.Resources) as ImageList;
        }

        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // _businessLogic stays null until SetBusinessLogic has been called.
            this._businessLogic.Close_RecordingHintDialog();
        }

        public void SetBusinessLogic(RTBusinessLogic businessLogic)
        {
            this._businessLogic = businessLogic;
        }
    }
}
