/*
 * Code-behind for the storage output options page; it only loads its XAML component tree.
 */
using System.Windows.Controls;

namespace CytaRo.Options
{
    /// <summary>
    /// Interaktionslogik für Page_StorageOutput.xaml
    /// </summary>
    public partial class Page_StorageOutput : PageBase
    {
        public Page_StorageOutput()
        {
            InitializeComponent();
        }
    }
}
