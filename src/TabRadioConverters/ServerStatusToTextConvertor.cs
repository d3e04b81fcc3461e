/*
 * One-way converter from a server status to localized text, mapping four statuses to string
 * resource keys.
 */
using AutoRip;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.TabRadioConverters
{
	public class ServerStatusToTextConvertor : IValueConverter
    {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Unboxing requires value to be a boxed eServerStatus; any other value or null throws
			// here.
			eServerStatus status = (eServerStatus)value;

			string key = String.Empty;

			if (status == eServerStatus.CONNECTING)
			{
				key = "IDS_CONNECTING";
			}
			else if (status == eServerStatus.DISCONNECTING)
			{
				key = "IDS_DISCONNECTING";
			}
			else if (status == eServerStatus.RECONNECTING)
			{
				key = "IDS_RECONNECTING";
			}
			else if (status == eServerStatus.OK)
			{
				key = "IDS_STATUS_STATIONS";
			}
	
			// A status without a mapping leaves the key empty, so the converter returns null.
			if (String.IsNullOrEmpty(key) == false)
			{
				return GUIUtils.GetStringResource(key);
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The binding is one-way; converting text back to a status throws.
			throw new NotSupportedException("ServerStatusToTextConvertor ConvertBack Not supported!");            
		}
    }
}
