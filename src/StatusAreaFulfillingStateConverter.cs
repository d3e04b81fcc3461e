/*
 * Translates a WishlistState into a status text. The texts are loaded from string resources into a
 * static dictionary once, when the type is first used, so every instance shares them.
 */
using TormeraComponents;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace CytaRo
{
    public class StatusAreaFulfillingStateConverter : IValueConverter
    {
        /// <summary>
        /// C# runs static field initializers before the static constructor body, so displayTexts
        /// already exists here even though it is declared further down.
        /// </summary>
        static StatusAreaFulfillingStateConverter()
        {
            // NotFulfilling is mapped to an empty string on purpose, so that state shows no text.
            displayTexts[WishlistState.NotFulfilling] = string.Empty;
            displayTexts[WishlistState.Fulfilling] = GUIUtils.GetStringResource("StatusArea_WishlistState_Fulfilling");
            displayTexts[WishlistState.AwaitingNewWishes] = GUIUtils.GetStringResource("StatusArea_WishlistState_AwaitingNewWishes");
            displayTexts[WishlistState.Fulfilled] = GUIUtils.GetStringResource("StatusArea_WishlistState_Fulfilled");
            displayTexts[WishlistState.Exhausted] = GUIUtils.GetStringResource("StatusArea_WishlistState_Exhausted");
            displayTexts[WishlistState.Stopping] = GUIUtils.GetStringResource("StatusArea_WishlistState_Stopping");
            displayTexts[WishlistState.Stopped] = GUIUtils.GetStringResource("StatusArea_WishlistState_Stopped");
        }

        private static Dictionary<WishlistState, string> displayTexts = new Dictionary<WishlistState, string>();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a boxed WishlistState. Other types or null make this unboxing throw.
            WishlistState wishlistFulfillingState = (WishlistState)value;
            
            if(displayTexts.ContainsKey(wishlistFulfillingState))
            {
                return displayTexts[wishlistFulfillingState];
            }

            // Any state missing from the table also shows as empty.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
