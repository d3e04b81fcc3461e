/*
 * Holds two WPF value converters that work one way only, since each ConvertBack throws
 * NotImplementedException. The first builds a display title from editable media data, prefixing
 * season and episode numbers for TV series. The second maps a media type to a placeholder
 * resource, with a radio-station icon as the fallback.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Globalization;
using BelsaTra.Utils;
using MediaManager.Model;
using BelsaTra.RSControls;
using MediaManager.TabPlaylists;
using static BelsaTra.RSControls.VirtualWrapPanelWithTilesAndLines;
using System.Windows;
using System.Windows.Markup;
using MediaManager;
using MediaManager.ViewModel;
using TormeraComponents;
using MediaManager.TabCloud;
using TormeraComponents.TaskDialogs;
using System.Windows.Controls;
using MediaManager.TabMae;

namespace CytaRo.MediaManager
{
    public class EditableDataToTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MoEditableData md)
            {
                StringBuilder bld = new StringBuilder();
                // Only TV series get the prefix, and a season or episode number of 0 is skipped.
                // Each formatted part is followed by a space. For season 2, episode 5 and title
                // "Pilot", the result is the season format filled with "2", a space, the episode
                // format filled with "5", a space, then "Pilot".
                if (md.MediaType.Value == MediaTypes.TvSeries)
                {
                    bld.Append(md.SeasonNumber.Value == 0 ? "" : String.Format(GUIUtils.GetStringResource("EditMode_Prompt_SeasonNoStringFormat"), md.SeasonNumber.Value.ToString()) + " ");
                    bld.Append(md.EpisodeNumber.Value == 0 ? "" : String.Format(GUIUtils.GetStringResource("EditMode_Prompt_EpisodeNoStringFormat"), md.EpisodeNumber.Value.ToString()) + " ");
                }
                bld.Append(md.PureTitle.Value);
                // The StringBuilder object itself is returned, not a string built from it.
                return bld;
            }
            else
            {
                // Any value that is not MoEditableData, including null, becomes an empty string.
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class GetMaeItemPlaceholderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Audio and video podcasts share one icon. A value that is not a MediaTypes, or a
            // media type not listed here, falls through to the radio-station placeholder below.
            if (value is MediaTypes mt)
            {
                switch (mt)
                {
                    case MediaTypes.RadioStation:
                        return GUIUtils.GetResource_NO_THROW("ic_pathGeometry_placeholder_radioStation");

                    case MediaTypes.AudioPodcast:
                    case MediaTypes.VideoPodcast:
                        return GUIUtils.GetResource_NO_THROW("ic_pathGeometry_placeholder_podcast");

                    case MediaTypes.Audiobook:
                        return GUIUtils.GetResource_NO_THROW("ic_pathGeometry_media_audiobooks");
                }
            }
            return GUIUtils.GetResource_NO_THROW("ic_radioStationPlaceholder");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
