/*
 * Maps a tab group to its list of tab headers. With the parameter "Visibility" it returns
 * Collapsed for at most one header and Visible otherwise.
 */
using TormeraComponents;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo;

internal class TabGroupHeadersConverter : IValueConverter
{
	public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is TormeraTabGroup)
		{
			TormeraTabGroup tabGroup = (TormeraTabGroup)value;
			// Values that are not tab groups, and headers that are not a List, yield null.
			if (TormeraComponents.TabGroups.getTabViews(tabGroup) is List<TabHeaderData> list)
			{
				if (string.Compare("Visibility", parameter as string) == 0)
				{
					if (list.Count <= 1)
					{
						return Visibility.Collapsed;
					}
					return Visibility.Visible;
				}
				return list;
			}
		}
		return null;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Only one-way bindings are supported.
		throw new NotSupportedException();
	}
}
