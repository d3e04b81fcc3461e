/*
 * Maps an ArtistDisplayModes value to a style resource for a binding. The large and small cover
 * modes each get their own style, and every other mode or any non-ArtistDisplayModes value falls
 * back to the text style.
 */
using System;
using System.Windows;
using System.Windows.Data;
using MediaManager.TabMusic;
using BelsaTra.Utils;

namespace CytaRo.MediaManager
{
	/// <inheritdoc />
	public class ArtistStyleSelectorConverter : IValueConverter
	{
		/// <inheritdoc />
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The is check also rejects null, which then falls through to the text style.
			if (value is ArtistDisplayModes)
			{
				switch ((ArtistDisplayModes) value)
				{
					case ArtistDisplayModes.MM_GROUP_ARTIST_MODE_COVER_LARGE:
						return GUIUtils.GetResource("Style_FileGroupControl_ArtistLarge");
					case ArtistDisplayModes.MM_GROUP_ARTIST_MODE_COVER_SMALL:
						return GUIUtils.GetResource("Style_FileGroupControl_ArtistSmall");
				}
			}

			return GUIUtils.GetResource("Style_FileGroupControl_ArtistText");
		}

		/// <inheritdoc />
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
