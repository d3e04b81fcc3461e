/*
 * Supplies the description text for a section header item in WPF bindings: Music headers get
 * SectionMusicDescription and StreamConvert headers get SectionStreamConvertDescription, both set
 * on the converter. Other header types and non-header values give an empty string, and converting
 * back throws.
 */
using System;
using System.Globalization;
using System.Windows;

namespace CytaRo
{
	public class GlobalSectionHeaderDescriptionConverter : System.Windows.Data.IValueConverter
	{
		public string SectionMusicDescription { get; set; }

		public string SectionStreamConvertDescription { get; set; }

		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			if (value is Dashboard.GlobalSectionHeaderItem) {
				Dashboard.GlobalSectionHeaderItem item = value as Dashboard.GlobalSectionHeaderItem;
				// A description property left unset yields null here, not the empty string of the
				// other cases.
				switch (item.Type) {
					case Dashboard.GlobalSectionHeaderItem.EType.Music:
						return SectionMusicDescription;

					case Dashboard.GlobalSectionHeaderItem.EType.StreamConvert:
						return SectionStreamConvertDescription;

					default:
						return String.Empty;
				}
			}

			return String.Empty;
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("GlobalSectionHeaderNameConverter.ConvertBack not implemented!");
		}

	}
}
