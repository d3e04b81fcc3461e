/*
 * Code-behind for a display options popup that builds its XAML content and passes the business
 * logic through to its advanced options part.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MoDisplayOptionsPopup.xaml
    /// </summary>
    public partial class MoDisplayOptionsPopup : Popup
    {
        public MoDisplayOptionsPopup()
        {
            InitializeComponent();
        }

        public void setBusinessLogic(MOP.IMoTabBusinessLogic businessLogic)
        {
            this.advancedOptions.setBusinessLogic(businessLogic);
        }
    }
}
