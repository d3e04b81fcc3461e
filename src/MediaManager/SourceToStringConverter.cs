/*
 * Builds the delete dialog's caption for one source from four bound values: file count, source, a
 * media-files flag and a duplicates flag. A DeviceVm source gives a device caption whose format
 * depends on the flags, a string source is shown as a link, and any other shape yields an empty
 * string.
 */
using MediaManager.ViewModel;
using System;
using System.Windows.Data;
using static BelsaTra.Utils.GUIUtils;

namespace CytaRo.MediaManager
{
    public class SourceToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] is int count && values[2] is bool isMediaFilesCategory && values[3] is bool showDuplicateIcon)
            {
                // files on a device
                if (values[1] is DeviceVm fileDevice)
                {
                    // Only media files on a device use the duplicates variant; other files share
                    // one format.
                    if (isMediaFilesCategory)
                        return string.Format(GetStringResource(showDuplicateIcon ? "DeleteDialog_MediaFilesSourceStringFormatWithDuplicates" : "DeleteDialog_MediaFilesSourceStringFormat"), count, fileDevice.Name);
                    else
                        return string.Format(GetStringResource("DeleteDialog_OtherFilesSourceStringFormat"), count, fileDevice.Name);
                }
                // cloud files
                else if (values[1] is string link)
                    return string.Format(GetStringResource(showDuplicateIcon ? "DeleteDialog_LinksSourceStringFormatWithDuplicates" : "DeleteDialog_LinksSourceStringFormat"), count, link);
            }
            // Reached when any value has an unexpected type, for example a null source or a
            // non-bool flag.
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
