using DVDRip;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// The DVD ripping part of the improvements view; it shows the data model of the DVD rip
    /// business logic.
    /// </summary>
    public partial class TabDVDRipNormalView : UserControl
    {
        public TabDVDRipNormalView()
        {
            InitializeComponent();
        }

        public void SetBusinessLogic(IDVDRipBusinessLogic businessLogic)
        {
            DataContext = businessLogic.getDataModel();
        }
    }
}
