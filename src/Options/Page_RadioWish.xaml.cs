/*
 * Code-behind for the radio wish options page; it only loads its XAML component tree.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Options
{
    /// <summary>
    /// Interaktionslogik für Page_RadioWish.xaml
    /// </summary>
    public partial class Page_RadioWish : PageBase
    {
        public Page_RadioWish()
        {
            InitializeComponent();
        }
    }
}
