/*
 * Picks one of three DataTemplates from two bound bools, copy mode and details view, for a
 * multi-binding. Any other count or type of values yields null, and converting back always throws.
 */
namespace CytaRo.MediaManager
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class FbItemViewTypeConverter : IMultiValueConverter
    {
        public DataTemplate CopyModeTemplate { get; set; }

        public DataTemplate ListenModeTemplate { get; set; }

        public DataTemplate DetailsViewTemplate { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 2)
            {
                if (values[0] is bool isCopyMode && values[1] is bool isDetailsView)
                {
                    // Details view takes precedence over copy mode: (false, false) gives the
                    // listen template, (true, false) gives the copy template, and any pair with
                    // details view true gives the details template.
                    switch (isDetailsView)
                    {
                        case false when !isCopyMode:
                            return this.ListenModeTemplate;
                        case false:
                            return this.CopyModeTemplate;
                        default:
                            return this.DetailsViewTemplate;
                    }
                }
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
