/*
 * Shows the minified video player only while a video is playing and is embedded. The bound input
 * values are ignored: the state is read from the global player data model, so the bindings only
 * make the converter run again.
 */
using GlobalPlayer;
using System;
using System.Windows.Data;
using System.Windows;

namespace CytaRo
{
    class MinifiedVideoPlayerVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var gpcdm = GlobalPlayerControlsDataModel.Instance;
            if (gpcdm.IsPlayingVideo && gpcdm.IsVideoEmbedded)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throws for any reverse conversion, so only one-way bindings can use it.
            throw new NotImplementedException();
        }

        #endregion
    }
}
