/*
 * Two one-way binding converters: one trims a license string at its first "(0)", and the other
 * turns a TabResNames value into a tab caption looked up by resource key. Both return an empty
 * string for input of the wrong type and throw on ConvertBack.
 */
using TormeraComponents;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace CytaRo.Options
{
	#region COMMON TORMERA CONVERTERS
	public class LicenseStringRemoveEmptyId : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var str = value as string;
			if (str != null)
			{
				// Everything from the first "(0)" onward is dropped, so "ABC (0)" becomes "ABC "
				// with the space kept. A string without the marker is returned unchanged.
				var idx = str.IndexOf("(0)");
				if (idx != -1)
				{
					return str.Substring(0, idx);
				}
				else
				{
					return str;
				}
			}
			return "";
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class TabResourceStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value is TabResNames)
			{
				var val = (TabResNames)value;
				// The key is built from the enum name in upper case, so a member named Music would
				// give IDS_MAINWND_TAB_MUSIC.
				return GUIUtils.GetStringResource("IDS_MAINWND_TAB_" + val.ToString().ToUpperInvariant());
			}
			return "";
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
	#endregion
}
