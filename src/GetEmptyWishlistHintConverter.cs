/*
 * Picks the hint shown for an empty wishlist from the selected wishlist's state, one of three
 * localized texts. A missing, non-wishlist or idle entry in values[0] gives the idle text. An
 * active job that auto-stops gives the fixed auto-stop text. Any other active job gives the
 * endless-fulfilling text. Only the one-way direction works.
 */
using System;
using System.Windows.Data;
using System.Windows;
using TormeraComponents;
namespace CytaRo
{
    public class GetEmptyWishlistHintConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            WishlistItem selectedWishlist = values[0] as WishlistItem;

            // A null selection falls through ?? to true, so it also gets the idle text and never
            // reaches the job checks below.
            if (selectedWishlist?.IsIdle ?? true)
            {
                // The format string receives three arguments: the find-music tab label, the
                // add-to-wishlist menu label and the application name.
                return string.Format(BelsaTra.Utils.GUIUtils.GetStringResource("Wishlist_EmptyWishlistExplanationText_Idle"),
                    BelsaTra.Utils.GUIUtils.GetStringResource("MainWnd_MainTab_FindMusic"),
                    BelsaTra.Utils.GUIUtils.GetStringResource("menuItemAddToWishlist"),
                    MainWndStatus.Instance.AppNameForGui);
            }

            if(selectedWishlist.CurrentFulfillmentJob.AutoStopIfFulfilled)
            {
                return BelsaTra.Utils.GUIUtils.GetStringResource("Wishlist_EmptyWishlistExplanationText_FulfillingAutoStops");
            }

            // Same labels as the idle text but without the application name, so only two arguments
            // are supplied here.
            return string.Format(BelsaTra.Utils.GUIUtils.GetStringResource("Wishlist_EmptyWishlistExplanationText_EndlessFulfilling"), 
                BelsaTra.Utils.GUIUtils.GetStringResource("MainWnd_MainTab_FindMusic"),
                BelsaTra.Utils.GUIUtils.GetStringResource("menuItemAddToWishlist"));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
