/*
 * Decides whether the separator after a site hint item in an ItemsControl is visible. It collapses
 * the separator for the last unprotected SiteHintBrowser in the list and shows it for every other
 * item, so the list of unprotected names ends without a trailing comma.
 */
using Capture;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class CommaVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
                if (value != DependencyProperty.UnsetValue)
                    if (value is FrameworkElement siteHintItemContainer)
                    {
                        var itemsControl = ItemsControl.ItemsControlFromItemContainer(siteHintItemContainer);
                        // Every item must be a SiteHintBrowser for the Cast to succeed. For
                        // example, with items [A, B protected, C, D protected], the last
                        // unprotected index is 2, so C is collapsed and A, B and D are visible.
                        // When all items are protected, FindLastIndex gives -1, so only a
                        // container whose DataContext is not in the list matches and collapses.
                        var itemList = itemsControl.Items.Cast<SiteHintBrowser>().ToList();
                        if (itemList.IndexOf(siteHintItemContainer.DataContext as SiteHintBrowser) != itemList.FindLastIndex(i => !i.IsProtected))
                            return Visibility.Visible;
                        else
                            return Visibility.Collapsed;
                    }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("CommaVisibilityMultiConverter ConvertBack not supported!");
        }
    }
}
