/*
 * Maps an ArtistWishesSelectionType value to one of four display strings that are set as
 * properties on the converter instance. Any input that is not a defined member of that enum yields
 * an empty string, and the conversion is one-way only.
 */
using System;
using System.Windows.Data;
using TormeraComponents;

namespace CytaRo
{
    public class ArtistWishesSelectionConverter : IValueConverter
    {
        /// <summary>
        /// Am Top-Titel des Künstlers
        /// </summary>
        public string Text_TopHitsOnly { get; set; }

        /// <summary>
        /// Bekannte Titel des Künstlers (Charts, alte Titel usw ..)
        /// </summary>
        public string Text_WellKnownTracks { get; set; }

        /// <summary>
        /// Komplette Offiziele Diskographie (Alle LPs, CDs ...)
        /// </summary>
        public string Text_CompleteOfficialDiscography { get; set; }

        /// <summary>
        /// Alles was man von diesem Interpreten möchte.
        /// </summary>
        public string Text_LoadEverything { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Enum.IsDefined throws on null or on a value of another type, and the catch turns
                // that into the empty-string result below, as it does for any other exception.
                if (Enum.IsDefined(typeof(TormeraComponents.ArtistWishesSelectionType), value))
                {
                    var type = (ArtistWishesSelectionType)value;
                    switch (type)
                    {
                        // The default label shares the TopTitles branch, so any defined member not
                        // listed here also gets Text_TopHitsOnly.
                        case ArtistWishesSelectionType.TopTitles:
                        default:
                            return Text_TopHitsOnly;
                        case ArtistWishesSelectionType.WellKnownTitles:
                            return Text_WellKnownTracks;
                        case ArtistWishesSelectionType.OfficialDiscography:
                            return Text_CompleteOfficialDiscography;
                        case ArtistWishesSelectionType.Everything:
                            return Text_LoadEverything;
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("ArtistWishesSelectionConverter ConvertBack Not supported!");
        }
    }
}//NS
