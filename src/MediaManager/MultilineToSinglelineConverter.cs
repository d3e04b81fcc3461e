/*
 * Flattens text to one line by turning each line break into a space; non-strings yield null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Converts multi-line text (Text) into single-line (ContentText).
	/// </summary>
	public class MultilineToSinglelineConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is not string text) return null;
			// CRLF goes first so a Windows break becomes one space, not two.
			return text.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
