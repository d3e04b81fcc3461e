/*
 * Supplies a multi-binding with a Thickness whose only non-zero side is the right one, set to the
 * gap between a total width and a text width.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Windows.Controls;

using BelsaTra.RSControls;
using BelsaTra.Utils;
using CytaRo.ItemDisplay;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Converter for receiving right margin for Close button while resizing TextBlock
	/// </summary>
	public class GetCloseButtonMarginConverter : IMultiValueConverter
	{
		/// <summary>
		/// One shared instance is enough because the converter keeps no state between calls.
		/// </summary>
		public static GetCloseButtonMarginConverter Instance { get; } = new GetCloseButtonMarginConverter();

		#region COverride

		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Needs at least two values, and any extra values are ignored. Example: a total of 200
			// and a text width of 150 give a right margin of 50. If the text is wider than the
			// total, the margin goes negative.
			if (values.Length >= 2)
			{
				if (values[0] is double totalWidth && values[1] is double textWidth)
				{
					return new Thickness(0, 0, totalWidth - textWidth, 0);
				}
			}
			// Too few values, or values that are not boxed doubles (such as an unset binding value
			// before layout), fall back to a zero Thickness.
			return new Thickness();
		}

		/// <summary>
		/// Reverse convert is not performed 
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
	}

}
