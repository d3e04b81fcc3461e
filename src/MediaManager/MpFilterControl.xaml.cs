/*
 * Code-behind for the filter panel; it only loads its XAML.
 */
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public partial class MpFilterControl : UserControl
    {
        public MpFilterControl()
        {
            InitializeComponent();
        }
    }
}
