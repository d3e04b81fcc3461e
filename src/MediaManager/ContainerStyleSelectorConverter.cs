/*
 * Picks a list box style from whichever display mode enum is bound. Artist modes distinguish large
 * and small covers, while genre and album modes only map their large cover mode to the shared
 * large-cover style. Any other mode, null or unrelated type ends at the no-cover style.
 */
using System;
using System.Windows;
using System.Windows.Data;
using MediaManager.TabMusic;
using BelsaTra.Utils;

namespace CytaRo.MediaManager
{
	/// <inheritdoc />
	public class ContainerStyleSelectorConverter : IValueConverter
	{
		/// <inheritdoc />
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value is ArtistDisplayModes)
			{
				// Only artists have a small-cover style here; genre and album have no small-cover
				// case.
				switch ((ArtistDisplayModes) value)
				{
					case ArtistDisplayModes.MM_GROUP_ARTIST_MODE_COVER_LARGE:
						return GUIUtils.GetResource("Style_ListBox_LargeCover");
					case ArtistDisplayModes.MM_GROUP_ARTIST_MODE_COVER_SMALL:
						return GUIUtils.GetResource("Style_ListBox_SmallCover_Artist");
				}
			}
			else if (value is GenreDisplayModes)
			{
				switch ((GenreDisplayModes) value)
				{
					case GenreDisplayModes.MM_GROUP_GENRE_MODE_COVER_LARGE:
						return GUIUtils.GetResource("Style_ListBox_LargeCover");
				}
			}
			
			else if (value is AlbumDisplayModes)
			{
				switch ((AlbumDisplayModes) value)
				{
					case AlbumDisplayModes.MM_GROUP_ALBUM_MODE_COVER_LARGE:
						return GUIUtils.GetResource("Style_ListBox_LargeCover");
				}
			}

			// For example, a GenreDisplayModes value other than MM_GROUP_GENRE_MODE_COVER_LARGE
			// breaks out of its switch and lands here.
			return GUIUtils.GetResource("Style_ListBox_NoCover");
		}

		/// <inheritdoc />
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
