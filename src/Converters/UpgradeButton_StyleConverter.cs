/*
 * Picks a button style for a buy-now button state by looking it up among the resources reachable
 * from the application's main window. Four states map to named generic button styles, and any
 * other value yields null.
 */
namespace CytaRo.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using System.Globalization;
    using TormeraComponents;
    using ManagedInterfaces;

    /// <summary>
    /// Converter for Upgrade button style. Doesn't support ConvertBack.
    /// </summary>
    public class UpgradeButton_StyleConverter : IValueConverter
    {
        #region IValueConverter Members
        /// <see cref="IValueConverter.Convert"/>
        /// <param name="value">Button type value</param>
        /// <param name="targetType">Type of target (ignored)</param>
        /// <param name="parameter">Parameter passed to the converter</param>
        /// <param name="culture">Culture to use (ignored).</param>
        /// <returns>Resource</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed EnumBuyNowButtonStateType or its underlying type; null
            // makes the unboxing cast throw before any lookup.
            switch ((EnumBuyNowButtonStateType)value)
            {
                case EnumBuyNowButtonStateType.BUYNOW_BUTTON_STATE_TYPE_OFFENSIVE:
                    // The lookup runs on Application.Current.MainWindow, not on the bound element,
                    // so only styles visible from the main window's resource chain are found;
                    // TryFindResource gives null rather than throwing when the key is missing.
                    return Application.Current.MainWindow.TryFindResource("Style_GenericButton_Offensive") as Style;
                case EnumBuyNowButtonStateType.BUYNOW_BUTTON_STATE_TYPE_DEFAULT:
                    return Application.Current.MainWindow.TryFindResource("Style_GenericButton_Standard") as Style;
                case EnumBuyNowButtonStateType.BUYNOW_BUTTON_STATE_TYPE_DISCREET:
                    return Application.Current.MainWindow.TryFindResource("Style_GenericButton_Discreet") as Style;
                case EnumBuyNowButtonStateType.BUYNOW_BUTTON_STATE_TYPE_MARKETING:
                    return Application.Current.MainWindow.TryFindResource("Style_GenericButton_Marketing") as Style;
                default:
                    // States without a style key here give null, the same result as a missing or
                    // non-Style resource above.
                    return null;
            }
        }

        /// <see cref="IValueConverter.ConvertBack"/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion IValueConverter Members
    }
}
