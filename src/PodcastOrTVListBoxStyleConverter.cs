/*
 * Chooses a list box style from two bound values: a ViewAs mode in values[0] and a detail-view
 * flag in values[1]. The five styles are properties filled in wherever the converter is declared.
 * The detail flag takes precedence over the mode. Too few values, wrong value types and unlisted
 * modes all give null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using TormeraComponents;

namespace CytaRo
{
    public class PodcastOrTVListBoxStyleConverter : IMultiValueConverter
    {
        public Style DetailView { get; set; }
        public Style SmallTiles { get; set; }
        public Style SpacedTiles { get; set; }
        public Style LargeTiles { get; set; }
        public Style AsList { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With fewer than two values, for example before every binding has resolved, the
            // method falls through and returns null.
            if (values.Length >= 2)
            {
                object x = values[0];
                if (x is BroadcastViewsMode.ViewAs)
                {
                    BroadcastViewsMode.ViewAs viewAs = (BroadcastViewsMode.ViewAs) x;

                    x = values[1];
                    if (x is bool)
                    {
                        bool isDetailView = (bool) x;
                        // When the detail view is on, the ViewAs mode is ignored entirely.
                        if (isDetailView)
                        {
                            return this.DetailView;
                        }

                        switch (viewAs)
                        {
                            case BroadcastViewsMode.ViewAs.eSmallTiles:
                                return this.SmallTiles;

                            case BroadcastViewsMode.ViewAs.eSpacedTiles:
                            // The CD-cover mode has no style of its own and reuses the
                            // spaced-tiles style.
                            case BroadcastViewsMode.ViewAs.eCDCover:
                                return this.SpacedTiles;

                            case BroadcastViewsMode.ViewAs.eLargeTiles:
                                return this.LargeTiles;

                            case BroadcastViewsMode.ViewAs.eAsList:
                                return this.AsList;
                        }
                    }
                }
            }

            // Any ViewAs value missing from the switch also ends up here.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
