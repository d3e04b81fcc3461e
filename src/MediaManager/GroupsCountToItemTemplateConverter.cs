/*
 * Chooses an item template from a group count: exactly one group gets the single template,
 * anything else gets the multi template. Conversion back is unsupported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    public class GroupsCountToItemTemplateConverter : IValueConverter
    {
        public DataTemplate MultiCategoryTemplate { get; set; }

        public DataTemplate SingleCategoryTemplate { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For example 1 selects SingleCategoryTemplate, while 0, 3 or a null value select
            // MultiCategoryTemplate.
            if (value is int count && count == 1)
                return SingleCategoryTemplate;
            else
                return MultiCategoryTemplate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
