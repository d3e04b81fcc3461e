/*
 * Gives the label for a switch-tab item by its TabType, using the save-music, save-video and
 * convert texts set on the converter. Any other tab, or a value that is not a switch-tab item,
 * gets an empty string, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using ManagedInterfaces;

namespace CytaRo
{
	public class GlobalSwitchTabItemTextConverter : System.Windows.Data.IValueConverter
	{

		public String SaveMusicText { get; set; }

		public String SaveVideoText { get; set; }

		public String ConvertText { get; set; }

		#region IValueConverter Members

		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			if (value is Dashboard.GlobalSwitchTabItem) {
				Dashboard.GlobalSwitchTabItem item = value as Dashboard.GlobalSwitchTabItem;

				// Only these three tabs have text; a GlobalSwitchTabItem for any other tab shows
				// nothing.
				switch (item.TabType) {
					case TormeraTabViews.SaveMusic: return SaveMusicText;
					case TormeraTabViews.SaveVideo: return SaveVideoText;
					case TormeraTabViews.StreamConvert: return ConvertText;
					default: return String.Empty;
				}
			}

			return String.Empty;
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("GlobalSwitchTabItemTextConverter.ConvertBack not implemented!");
		}

		#endregion
	}
}
