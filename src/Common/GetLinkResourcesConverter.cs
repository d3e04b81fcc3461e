/*
 * Turns a bool flag (true for Android, false for Apple) and a string key given as the converter
 * parameter into a store or info link, a localized caption or a QR image path for that phone
 * platform, for one-way bindings only.
 */
using TormeraComponents.Utils;
using BelsaTra.Utils;
using System;
using System.Windows.Data;

namespace CytaRo.Common
{
	public class GetLinkResourcesConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
		{
			// Stays empty when the value is not a bool, the parameter is not a string or the key
			// matches no case, so a parameter such as "storeLinkText" yields an empty string.
			var returnValue = "";
			if (value is bool)
			{
                var isAndroid = (bool)value;
				if (parameter is string)
				{
					var phoneType = isAndroid ? "Android" : "Apple";
                    try
                    {
                        switch ((string)parameter)
                        {
                            case "storeLinkURL":
                                returnValue = "https://apps.example/get_app_" + phoneType.ToLowerInvariant();
                                break;
                            case "tormeraLinkURL":
                                returnValue = "https://apps.example/app_" + phoneType.ToLowerInvariant();
                                break;
                            case "storeLinkCaption":
                                // Caption resource keys use the capitalized platform name, e.g.
                                // true gives DeviceConfig_ToMyPhone_Android_GetApp, while the URLs
                                // and QR path use its lower-case form.
                                returnValue = GUIUtils.GetStringResource("DeviceConfig_ToMyPhone_"+phoneType+"_GetApp");
                                break;
                            case "tormeraLinkCaption":
                                returnValue = GUIUtils.GetStringResource("DeviceConfig_ToMyPhone_MoreInfo");
                                break;
                            case "QRCodeSource":
                                returnValue = "/CytaRo;component/Resources/SkinIndependent/QR/get_tormera_" + phoneType.ToLowerInvariant() + ".png";
                                break;
                        }
                    } catch (Exception)
                    {
                        return "";
                    }
				}
			}
			return returnValue;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
