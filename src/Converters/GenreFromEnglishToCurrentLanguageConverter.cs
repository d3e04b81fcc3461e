/*
 * Maps English genre keys to translated names through the dictionary held by the music television
 * data model, and maps translated names back to keys. Convert tries the key as given, then a
 * lowercased form without apostrophes; ConvertBack scans values and returns the first matching
 * key. Unmatched input yields an empty string, except in the designer, where Convert shows a
 * sample genre.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;


namespace CytaRo.Converters
{
	public class GenreFromEnglishToCurrentLanguageConverter : IValueConverter
	{
		/// <summary>
		/// Read on every call so the converter follows whatever dictionary the data model currently
		/// holds, including null.
		/// </summary>
		private static Dictionary<string, string> genresDictionary()
		{
			return MusicTelevision.MusicTelevisionDataModel.Genres_Dictionary;
		}

		public static IEnumerable<string> TranslatedGenresList
		{
			get { return (genresDictionary() != null) ? genresDictionary().Values : null; }
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (genresDictionary() != null && value != null && value is string)
			{
				string finalGenreToSearchFor = value as string;

				if (!genresDictionary().ContainsKey(finalGenreToSearchFor))
				{
					// For example "Rock'n'Roll", if absent as given, becomes "rocknroll" before
					// the second lookup.
					finalGenreToSearchFor = finalGenreToSearchFor.ToLower().Replace("'", "");
				}

				if (genresDictionary().ContainsKey(finalGenreToSearchFor))
					return genresDictionary()[finalGenreToSearchFor];
			}

			// Reached only when no translation was found; the property's default metadata reports
			// true inside the designer.
			if ((bool)System.ComponentModel.DependencyPropertyDescriptor
				.FromProperty(System.ComponentModel.DesignerProperties.IsInDesignModeProperty, typeof(System.Windows.FrameworkElement))
				.Metadata.DefaultValue)
				return "Gothic Metal";
			else
				return String.Empty;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (genresDictionary() != null && value != null && value is string)
			{
				string frSearchedForGenre = value as string;

				foreach (var item in genresDictionary())
				{
					if (frSearchedForGenre == item.Value)
						return item.Key;
				}
			}

			return String.Empty;
		}
	}
}
