using System.Windows;
using System.Windows.Controls;

namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// Interaction logic for MetaWebExPage.xaml
    /// </summary>
    public partial class MetaWebExPage : UserControl
    {
        /// <summary>
        /// Empty placeholder page; it only loads its XAML, which holds nothing but a bare grid.
        /// </summary>
        public MetaWebExPage()
        {
            InitializeComponent();
        }
    }
}
