/*
 * Code-behind for the wishlist item control, plus a WishlistItem subclass whose constructor
 * presets fixed sample values.
 */
using TormeraComponents;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class WishlistItemTemplate : UserControl
    {
        public WishlistItemTemplate()
        {
            InitializeComponent();
        }
    }

    public class DesignMode_WishlistItem : WishlistItem
    {
        /// <summary>
        /// The base arguments are passed as they stand, and the three properties are then
        /// overwritten with fixed numbers and the Fulfilling state.
        /// </summary>
        public DesignMode_WishlistItem() : base("Dummy wishlist name", 111, "", -1)
        {
            CurrentlyRecordedCount = 33;
            FulfillingState = WishlistState.Fulfilling;
            WishlistRecordingCount = 7;
        }
    }
}
