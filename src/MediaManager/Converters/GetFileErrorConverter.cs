/*
 * Gives the FileError for a binding value. A raw MediaFile gets a new FileError built from it, a
 * MediaFileVm gives its own FileError, and anything else gives null.
 */
using System.Globalization;
using System.Windows.Data;
using MediaManager;
using MediaManager.Model;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager.Converters
{
    public class GetFileErrorConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return value is MediaFile mediaFile ? new FileError(mediaFile) :
                value is MediaFileVm mediaFileVm ? mediaFileVm.FileError : (object)null;
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
