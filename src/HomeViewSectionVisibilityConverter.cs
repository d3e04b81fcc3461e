/*
 * Decides whether a home section is shown, based on the section bound as the first multi-binding
 * value. Later values are not read, though a change in them re-runs the conversion.
 */
using TormeraComponents.Home;
using TormeraComponents.Home.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace CytaRo
{
    public class HomeViewSectionVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var section = values[0] as HomeViewSection;
            if (section == null)
                return Visibility.Collapsed;

            // Visible sections always show. VisibleIfDataLoaded shows only when IsRelevant is
            // true, with null counting as false. Any other visibility type, or a missing section,
            // collapses.
            switch (section.VisibilityType)
            {
                case SectionVisibilityTypes.Visible:
                    return Visibility.Visible;
                case SectionVisibilityTypes.VisibleIfDataLoaded:
                    return section.IsRelevant.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
                default:
                    return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// An empty array supplies no values back to the sources, so the binding is one-way in
        /// effect.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { };
        }
    }
}
