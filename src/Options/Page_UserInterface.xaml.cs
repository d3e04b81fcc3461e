/*
 * Code-behind for the user interface options page; it only loads its XAML component tree.
 */
using System.Windows.Controls;

namespace CytaRo.Options
{
    /// <summary>
    /// Interaktionslogik für Page_UserInterface.xaml
    /// </summary>
    public partial class Page_UserInterface : PageBase
    {
        public Page_UserInterface()
        {
            InitializeComponent();
        }
    }
}
