/*
 * Code-behind for a copy progress control whose Cancel and Details buttons forward to the
 * import/export business logic. The click handlers are wired in the constructor, but the business
 * logic is set only by init. So init must run before either button is clicked, or the handler
 * calls through a null reference.
 */
using MOP;
using BelsaTra.RSControls;
using BelsaTra.BaseServices.DebugUtils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MoCopyProgressCtrl.xaml
    /// </summary>
    public partial class MoCopyProgressCtrl : UserControl
    {
        IMopBusinessLogic businessLogic = null;

        public MoCopyProgressCtrl()
        {
            // Both trace scopes wrap component creation and handler wiring, so that time is
            // included in them.
            using (new ScopedTraceNET("MoCopyProgressCtrl.InitializeComponent"))
            {
                using (new ScopedTraceNET("InitializeComponent"))
                {
                    InitializeComponent();
                    buttonCancel.Click += buttonCancel_Click;
                    buttonDetails.Click += buttonDetails_Click;
                }
            }
        }

        void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.cancelImportExport();
        }

        void buttonDetails_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.showImportExportDetails();
        }

        /// <summary>
        /// Stores the business logic that the button handlers call; until this runs the field is
        /// null.
        /// </summary>
        public void init(IMopBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
        }
    }
}
