/*
 * Turns four bound values into one enabled flag for a multi-binding. It returns false only in one
 * narrow case, and true for everything else, including fewer than four values or values of the
 * wrong type.
 */
using MediaManager.TabMusic;
using MediaManager.ViewModel;
using BelsaTra.ArtistBrowser;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    public class AlbumSwitchEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length > 3)
            {
                if (values[0] is ViewDisplayTypes displayMode && displayMode == ViewDisplayTypes.Media)
                {
                    if (values[1] is IEnumerable<DeviceVm> devices)
                    {
                        if (values[2] is bool isProcessing)
                        {
                            if (values[3] is SearchProposals searchProposalsVm && searchProposalsVm != SearchProposals.Contributing)
                            {
                                // Reached only in Media mode with a search state other than
                                // Contributing. If processing is off, the result is false whatever
                                // the device count. If processing is on, one device gives false
                                // and two devices fall through to true.
                                if (!isProcessing || devices.Count() == 1)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works one way only, so any write-back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
