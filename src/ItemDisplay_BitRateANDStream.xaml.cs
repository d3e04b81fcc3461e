/*
 * Item display control whose code only loads its XAML layout.
 */
using System.Windows.Controls;

namespace CytaRo
{
    public partial class ItemDisplay_BitRateANDStream : ItemDisplay_Base
    {
        public ItemDisplay_BitRateANDStream()
        {
            InitializeComponent();
        }
    }
}
