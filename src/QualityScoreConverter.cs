/*
 * Formats a quality score with one of three format strings, chosen by source type. AUTOLOAD uses
 * the autoload text, both TuneIn types use the radio text, and every other type uses the others
 * text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolneTor;
using MOP;

namespace CytaRo
{
	/// <summary>
	/// WPF converter for displaying a quality score and content type representing
	/// audio or video content
	/// </summary>
	public class QualityScoreConverter : IMultiValueConverter
	{
		public string Text4Radio { get; set; }
		public string Text4Autoload { get; set; }
		public string Text4Others { get; set; }

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Needs exactly two values: the score, then a SourceType. Anything else yields an
			// empty string.
			if (values != null && values.Length == 2)
			{
				// A non-string score becomes null, which string.Format renders as empty text.
				string score = values[0] as string;
				// Unboxing throws if values[1] is not a SourceType, such as
				// DependencyProperty.UnsetValue.
				switch ((SourceType)values[1])
				{
					case SourceType.AUTOLOAD:
						return string.Format(Text4Autoload, score);
					case SourceType.TUNEIN:
					case SourceType.TUNEIN_LIBRARY:
						return string.Format(Text4Radio, score);
					default:
						return string.Format(Text4Others, score);
				}
			}

			return string.Empty;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("QualityScoreConverter ConvertBack not supported!");
		}
	}
}
