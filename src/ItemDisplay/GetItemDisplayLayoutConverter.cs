using TormeraComponents;
using SolneTor;
using Capture;
using ConverterItems;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.ViewModel;
using SearchMusic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Maps item display data to the ItemDisplayLayout that picks its template, usable from single
    /// and multi bindings.
    /// </summary>
    public class GetItemDisplayLayoutConverter : IMultiValueConverter, IValueConverter
    {
	 /// <summary>
	 /// Unknown types, including null, give Invalid. A multi-selection takes the layout of its
	 /// first item, and an empty selection gives Invalid.
	 /// </summary>
	 public static ItemDisplayLayout GetLayout(ItemDisplayData itemDisplayData)
        {
            switch (itemDisplayData)
            {
                case MoItemDisplayData mopItem:
                    return GetLayout(mopItem);
                case Radio_LivingItemDisplayData:
                    return ItemDisplayLayout.RadioStream;
                case ExternalUrlItemDisplayData:
                    return ItemDisplayLayout.Tv;
                // TV programs use the live-stream layout only while IsLive is true, otherwise the
                // plain Tv layout.
                case TVProgram_LivingItemDisplayData tvProgramLivingItemDisplayData:
                    if (tvProgramLivingItemDisplayData.IsLive)
                    {
                        return ItemDisplayLayout.TvLiveStream;
                    }
                    else
                    {
                        return ItemDisplayLayout.Tv;
                    }
                case Podcast_LivingItemDisplayData:
                    return ItemDisplayLayout.Podcast;
case SearchItemBase:
					return ItemDisplayLayout.Music;
                // Captured video has no layout of its own and uses Other, while captured audio
                // uses Music.
                case CapturedItem capturedItem:
                    if (capturedItem.IsVideo)
                    {
                        return ItemDisplayLayout.Other;
                    }
                    else
                    {
                        return ItemDisplayLayout.Music;
                    }
case ConverterTrack:
					return ItemDisplayLayout.ConvertTrack;
case DvdRipperDisplayItem:
					return ItemDisplayLayout.DvdTrack;
case GlobalTrackItemDisplayData:
					return ItemDisplayLayout.Music;
                case MultiSelectionItemDisplayData multiSelectionItemDisplayData:
                    return GetLayout(multiSelectionItemDisplayData.ItemsList.FirstOrDefault());
                default:
                    return ItemDisplayLayout.Invalid;
            }
        }

        /// <summary>
        /// currentMediaType, when given, overrides the item's own editable media type.
        /// </summary>
        public static ItemDisplayLayout GetLayout(MoItemDisplayData moItemDisplayData, MediaTypes? currentMediaType = null)
        {
            switch (currentMediaType ?? moItemDisplayData.EditableData.MediaType.Value)
            {
                // An undefined type is resolved from the files. Files sharing one defined type use
                // that type's layout, a mix of exactly Music and Audio, and nothing else, counts as
                // Music, and anything else gives Other.
                case MediaTypes.Undefined:
                    List<MediaTypes> mediaTypes = moItemDisplayData.Files.OfType<MediaFileVm>().Select(f => f.Entity.MediaType).Distinct().OrderBy(t => t).ToList();
                    // The list is distinct and sorted, so the two-item check is independent of
                    // file order. It relies on Music sorting before Audio in the enum.
                    if (mediaTypes.Count == 2 && mediaTypes[0] == MediaTypes.Music && mediaTypes[1] == MediaTypes.Audio)
                    {
                        return ItemDisplayLayout.Music;
                    }
                    MediaTypes mediaType = mediaTypes.FirstOrDefault();
                    if (mediaTypes.Count == 1 && mediaType != MediaTypes.Undefined)
                    {
                        return GetLayout(moItemDisplayData, mediaType);
                    }
                    return ItemDisplayLayout.Other;
                case MediaTypes.Audio:
                case MediaTypes.Music:
                    return ItemDisplayLayout.Music;
                case MediaTypes.Film:
                    return ItemDisplayLayout.Movies;
                case MediaTypes.Series:
                    return ItemDisplayLayout.Series;
                default:
                    return ItemDisplayLayout.Other;
            }
        }

        #region IValueConverter members

        /// <summary>
        /// Converts the bound item display data into its layout
        /// </summary>
        /// <param name="value">Source</param>
        /// <param name="targetType">Expected target type</param>
        /// <param name="parameter">Optional data from XAML</param>
        /// <param name="culture">Culture information</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case ItemDisplayData itemDisplayData:
                    return GetLayout(itemDisplayData);
                default: break;
            }
            return ItemDisplayLayout.Invalid;
        }

        /// <summary>
        /// Not implemented!
        /// </summary>
        /// <param name="value">Source</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Optional data from XAML</param>
        /// <param name="culture">Culture information</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region IMultiValueConverter members

        /// <summary>
        /// Converts the first bound item display data into its layout
        /// </summary>
        /// <param name="values">Sources</param>
        /// <param name="targetType">Expected target type</param>
        /// <param name="parameter">Optional data from XAML</param>
        /// <param name="culture">Culture information</param>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the first bound value is used, and the rest only trigger updates.
            if (values.Length > 0)
            {
                switch (values[0])
                {
                    case ItemDisplayData itemDisplayData:
                        return GetLayout(itemDisplayData);
                    default: break;
                }
            }
            return ItemDisplayLayout.Invalid;
        }

        /// <summary>
        /// Not implemented!
        /// </summary>
        /// <param name="value">Source</param>
        /// <param name="targetTypes">Target types</param>
        /// <param name="parameter">Optional data from XAML</param>
        /// <param name="culture">Culture information</param>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
