/*
 * WPF converters that ignore the bound value and test the command menu's OriginalRelatedItems
 * instead. CanFavorFavorableItemsConverter returns true when any related item can be favored, or
 * unfavored when Favor is false. IsFavorableItemConverter returns true when any item has a
 * non-empty uid from FavorItemFilter.GetUid.
 */
using TormeraComponents;
using BelsaTra.RSControls.CommandMenuFramework;
using System;
using System.Linq;
using System.Windows.Data;

namespace CytaRo
{
    public class CanFavorFavorableItemsConverter : IValueConverter, ICommandMenuHost
    {
        public CommandMenuMusicBase CommandMenu
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Comparing with true turns a null CommandMenu into false rather than null, and an
            // empty item list also gives false.
            return CommandMenu?.OriginalRelatedItems.Any(i => CanFavor(i)) == true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private bool CanFavor(object item)
        {
            return Favor ? FavorItemFilter.CanFavor(item) : UnfavorItemFilter.CanUnfavor(item);
        }

        public bool Favor { get; set; } = true;
    }

    public class IsFavorableItemConverter : IValueConverter, ICommandMenuHost
    {
        public CommandMenuMusicBase CommandMenu
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return CommandMenu?.OriginalRelatedItems.Any(i => !string.IsNullOrEmpty(FavorItemFilter.GetUid(i))) == true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
