/*
 * Loads its XAML and keeps the business logic passed to setBusinessLogic, with each call replacing
 * the previous one.
 */
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>The advanced display options shown in MoDisplayOptionsPopup.</summary>
    public partial class MoDisplayOptionsAdvanced : UserControl
    {
        MOP.IMoTabBusinessLogic businessLogic;

        public MoDisplayOptionsAdvanced()
        {
            InitializeComponent();
        }

        public void setBusinessLogic(MOP.IMoTabBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
        }
    }
}
