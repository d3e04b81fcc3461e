/*
 * Maps an icon name to a BitmapImage by looking up a resource named with an "ic_" prefix, falling
 * back to the "ic_messageInfo" resource and finally to null.
 */
namespace CytaRo.Converters
{
    /// <summary>
    /// Converter for conversion a string name into a resource BitmapImage. Doesn't support ConvertBack.
    /// </summary>
    public class FromSiteHintToolTipIconNameToBitmapConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members
        /// <see cref="IValueConverter.Convert"/>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string, null or empty value skips the named lookup and goes straight to the
            // fallback.
            if ((value is string) && (!string.IsNullOrEmpty(value as string)))
            {
                try
                {
                    // If this lookup returns something that is not a BitmapImage, null is returned
                    // here and the fallback is not tried; only an exception reaches it.
                    return BelsaTra.Utils.GUIUtils.GetResource("ic_" + (value as string)) as System.Windows.Media.Imaging.BitmapImage;
                }
                catch{}
            }
            try
            {
                return BelsaTra.Utils.GUIUtils.GetResource("ic_messageInfo") as System.Windows.Media.Imaging.BitmapImage;
            }
            catch { }
            return null;
        }

        /// <see cref="IValueConverter.ConvertBack"/>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("FromStringNameToResourcePathConverter : ConvertBack Not supported!");
        }
        #endregion IValueConverter Members
    }
}
