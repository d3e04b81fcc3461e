/*
 * Builds the breadcrumb items for the radio view from an RTListDataContext passed as the first
 * binding value. It uses one of three layouts: the single-station view, the list without a left
 * panel, or the list with the selected left-panel item in front of the breadcrumbs. Every label
 * goes through GetText, which swaps in resource strings for some navigation types and strips
 * parenthesized counts. If no items are collected, a single radio-tab item is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace CytaRo
{
    public class RadioBreadcrumbsMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Matches optional spaces and colons followed by a parenthesized number. "Rock (12)"
        /// becomes "Rock", and "Pop: (3)" becomes "Pop". The match is not anchored, so every
        /// occurrence in the text is removed.
        /// </summary>
        private static readonly string regPatternToRemoveCount = @"\s*:*\s*(\()\s*?\d+?(\))";
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<BreadcrumbsControl.BreadcrumbItem> list = new List<BreadcrumbsControl.BreadcrumbItem>();
            // A missing or wrongly typed first value returns an empty list here, before the
            // radio-tab fallback applies.
            if (!(values.Length >= 1 && values[0] is TormeraComponents.RTListDataContext context))
                return list;
            if (context.IsSingleStationViewVisible)
            {
                var station = context.CurrentSingleStation.MainStation;
                list.Add(new BreadcrumbsControl.BreadcrumbItem(station.Name, station.StationLogo, null));
                return list;
            }
            if (!context.IsLeftViewVisible)
            {
                list.AddRange(context.BreadcrumbItems.Select(i => new BreadcrumbsControl.BreadcrumbItem(GetText(i), i.LogoUrl, i)));
                if (list.Count > 0)
                {
                    var lastItem = list.Last();
                    // The last breadcrumb's icon depends on the navigation type. A favourite-list
                    // overview gets an icon built from a new empty Favlist.
                    if (context.RTDataModel.CurrentNavigationType == TormeraComponents.eRadioViewNavigationType.FAVLIST)
                    {
                        lastItem.Icon = new TormeraComponents.Favorites.FavoriteListItem(new jData.favorites.Favlist());
                    }
                    if (context.RTDataModel.CurrentNavigationType == TormeraComponents.eRadioViewNavigationType.FAVLIST_ITEM)
                    {
                        // Matches a favourite list by name against the already stripped text. The
                        // icon is null if no name matches.
                        lastItem.Icon = TormeraComponents.Favorites.FavoritesDataModel.Instance.AllFavLists.FirstOrDefault(l => l.Name == lastItem.Text);
                    }
                }
            }
            else
            {
                var selectedItem = context.LeftListAllSelectedItems.FirstOrDefault();
                // A null selection compares as not equal to false, so it is skipped just like the
                // "all" item.
                if (selectedItem?.IsAllItem == false)
                {
                    BreadcrumbsControl.BreadcrumbItem bitem = new BreadcrumbsControl.BreadcrumbItem(GetText(selectedItem), selectedItem.LogoUrl, selectedItem);
                    if (selectedItem is TormeraComponents.RTListLeftSideFavlistItem fitem)
                    {
                        bitem.Icon = TormeraComponents.Favorites.FavoritesDataModel.Instance[fitem.FavlistUid];
                    }
                    else if (selectedItem.LogoUrl is null)
                    {
                        // Finds the nearest sub-genre above the selected item. For [SubGenre A, X,
                        // Y] with Y selected, Take(2) gives [A, X], reversing gives [X, A], and
                        // A's logo is used. If IndexOf returns -1, Take yields nothing and the
                        // icon stays null.
                        var parentItem = context.LeftListAll.Take(context.LeftListAll.IndexOf(selectedItem)).Reverse().OfType<TormeraComponents.RTListLeftSideSubGenre>().FirstOrDefault();
                        bitem.Icon = parentItem?.LogoUrl;
                    }
                    list.Add(bitem);
                }
                list.AddRange(context.BreadcrumbItems.Select(i => new BreadcrumbsControl.BreadcrumbItem(GetText(i), i.LogoUrl, i)));
            }

            if (list.Count == 0)
            {
                list.Add(new BreadcrumbsControl.BreadcrumbItem(BelsaTra.Utils.GUIUtils.GetStringResource("IDS_MAINWND_TAB_RADIO"), null, null));
            }

            return list;
        }
        private static string GetText(TormeraComponents.AutoRipContext.RTListLabelItem labelItem)
        {
            string wishhuntingLabel = "IDS_WISHHUNTING_STATIONS_LABEL_0";

            string recordingsLabel = "IDS_RECORDING_STATIONS_LABEL_0";

            string text;
            // History and recordings entries show fixed resource labels instead of their own
            // names. A null name becomes an empty string before the count is stripped.
            if (labelItem.NavType == TormeraComponents.eRadioViewNavigationType.TITLE_HISTORY)
            {
                text = BelsaTra.Utils.GUIUtils.GetStringResource(wishhuntingLabel);
            }
            else if (labelItem.NavType == TormeraComponents.eRadioViewNavigationType.RECORDINGS)
            {
                text = BelsaTra.Utils.GUIUtils.GetStringResource(recordingsLabel);
            }
            else
            {
                text = labelItem.Name;
            }

            return System.Text.RegularExpressions.Regex.Replace(text ?? "", regPatternToRemoveCount, string.Empty);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way converter: the breadcrumbs cannot be converted back to the source values.
            throw new NotSupportedException();
        }
    }
}
