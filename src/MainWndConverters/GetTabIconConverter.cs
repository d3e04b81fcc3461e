/*
 * Maps a tab identifier to an icon resource, looked up by name through GUIUtils. The single-value
 * form returns the base icon, or null for a tab without a mapped name. The multi-value form takes
 * the tab, a selected flag and an optional third flag, and switches to the filled variant when
 * either flag is true. Both forms return null when the inputs are not of the expected types, and
 * conversion back throws.
 */
using TormeraComponents;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace CytaRo.MainWndConverters
{
    public class GetTabIconConverter : IValueConverter, IMultiValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TabResNames)
            {
                var tab = (TabResNames)value;              
                var retVal = GetBaseResourceName(tab);                
                // An unmapped tab gives a null name, which is returned as is instead of being
                // looked up.
                return retVal != null ? GUIUtils.GetResource(retVal) : retVal;
            }
            else
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            
            // Expected order is the tab, then the selected flag, then an optional extra flag.
            if (values.Length >= 2)
            {
                var val = values[0];
                if (val is TabResNames)
                {
                    var tab = (TabResNames)val;
                    if (values[1] is bool selected)
                    {
                        var retVal = GetBaseResourceName(tab);
                        // The extra flag is read only when exactly three values are bound; e.g. an
                        // unselected Radio tab with a true third value resolves to
                        // "ic_pathGeometry_tab_radio_filled".
                        if (selected || (values.Length == 3 && values[2] is bool check && check))
                        {
                            // Help keeps its outline icon even when selected.
                            if (tab != TabResNames.Help)
                            {
                                retVal += "_filled";
                            }
                        }
                        return GUIUtils.GetResource(retVal);
                    }
                }
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the base resource name, and each filled variant is looked up under this name
        /// plus "_filled".
        /// </summary>
        private string GetBaseResourceName(TabResNames tab)
        {
            switch (tab)
            {
                case TabResNames.Dashboard:
                    return "ic_pathGeometry_tab_dashboard";                    
                case TabResNames.Radio:
                    return "ic_pathGeometry_tab_radio";
                case TabResNames.Podcast:
                    return "ic_pathGeometry_tab_podcasts";
                case TabResNames.Music:
                    return "ic_pathGeometry_tab_mop_music";
                case TabResNames.Books:
                    return "ic_pathGeometry_tab_mop_moviesAndEntertainment";                  
                case TabResNames.Tv:
                    return "ic_pathGeometry_tab_tv";                 
                case TabResNames.Files:
                    return "ic_pathGeometry_tab_mop_files";
                case TabResNames.CaptureVideo:
                    return "ic_pathGeometry_tab_save_video";
                case TabResNames.CaptureAudio:
                    return "ic_pathGeometry_tab_save_audio";
                case TabResNames.ImproveFiles:
                    return "ic_pathGeometry_tab_improve";
                case TabResNames.Playlists:
                    return "ic_pathGeometry_tab_mop_playlists";
                case TabResNames.MediaServer:
                    return "ic_pathGeometry_tab_mediaserver";
                case TabResNames.Help:
                    return "ic_pathGeometry_options";
                default:
                    return null;
            }           
        }       
    }
}
