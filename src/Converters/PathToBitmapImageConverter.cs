/*
 * Turns a file path bound from XAML into an image loaded by a shared image helper, returning null
 * for null, empty or non-string values.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows;

namespace CytaRo.Converters
{
    public class PathToBitmapImageConverter : IValueConverter
    {
        private bool isInDesignMode = false;

        public PathToBitmapImageConverter()
        {
            // Design mode is read once, at construction, from the property's default metadata,
            // which reports true inside the designer.
            isInDesignMode = (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // In the designer the raw value passes through unchanged, so no file is read.
            if (isInDesignMode)
            {
                return value;
            }

            string pathToImage = value as string;

            // return the BitmapImage based on path (if it is valid)
            if (!String.IsNullOrEmpty(pathToImage))
            {
                return BelsaTra.Utils.ImageUtils.GetImageFromFile(pathToImage);
            }

            // nothing to return
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }
    }
}
