/*
 * Shows an element bound to a site hint item container only when that container's DataContext is a
 * SiteHintBrowser that is not protected. Null, unset or non-element values collapse it.
 */
using Capture;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class ProtectedBrowserVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
                if (value != DependencyProperty.UnsetValue)
                    if (value is FrameworkElement siteHintItemContainer)
                    {
                        var itemsControl = ItemsControl.ItemsControlFromItemContainer(siteHintItemContainer);
                        var siteHintBroser = siteHintItemContainer.DataContext as SiteHintBrowser;
                        // A DataContext of another type makes the as-cast null, which falls to the
                        // collapsed branch just as a protected browser does.
                        if (siteHintBroser != null && !siteHintBroser.IsProtected)
                            return Visibility.Visible;
                        else
                            return Visibility.Collapsed;
                    }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("ProtectedBrowserVisibilityConverter ConvertBack not supported!");
        }
    }
}
