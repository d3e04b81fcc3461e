/*
 * Extends the track command menu with a load-more entry that appears only for some categories and
 * opens the category in another tab when clicked. The constructor builds the entry and binds its
 * visibility, through IsCategoryConverter, to the DataContext of the menu's Target. It then
 * inserts the entry as the second item. The click handler resolves the category view model from
 * that same DataContext, maps its media type to a tab view and navigates there by the category's
 * NavigationUid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TormeraComponents;
using ManagedInterfaces;
using MediaManager.Model;
using MediaManager.TabMae;
using MediaManager.ViewModel;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo.MediaManager;

public class CommandMenuTracks_Mae : CommandMenuTracks
{
    public CommandMenuTracks_Mae()
    {
        // The caption is trimmed of trailing spaces and '>' characters, so a caption such as "More
        // >" becomes "More" next to the forward icon.
        var loadMoreButton = new CommandMenuItem
        {
            Header = GUIUtils.GetStringResource("MoTab_Buton_Category_LoadMore_Caption").TrimEnd(' ', '>'),

            CommandType = CommandTypes.MaeCategory_LoadMore,
        };
        // Source is the menu itself, so the converter receives whatever DataContext the menu's
        // Target has.
        loadMoreButton.SetBinding(CommandMenuItem.IsItemVisibleProperty, new Binding("Target.DataContext") { Converter = new IsCategoryConverter(), Source = this });
        loadMoreButton.SetResourceReference(MenuItem.IconProperty, "ic_pathGeometry_navForward");
        loadMoreButton.Click += LoadMoreButton_Click;
        // Index 1 places the entry second; Insert needs at least one item already present or it
        // throws.
        Items.Insert(1, loadMoreButton);
    }

    #region ButtonClicks
    private void LoadMoreButton_Click(object sender, RoutedEventArgs e)
    {
        var category = MaeTabVm.GetCategoryVm(Target.DataContext);
        if (category != null)
        {
            //TabViews
            TormeraTabViews? view;
            // Artist and album categories share the music group view; playlists and sources get
            // their own.
            switch (category.MediaType)
            {
                case MediaTypes.PlaylistCategory: view = TormeraTabViews.MusicPlaylist; break;
                case MediaTypes.ArtistCategory:
                case MediaTypes.AlbumCategory: view = TormeraTabViews.MusicGroup; break;
                case MediaTypes.SourceCategory: view = TormeraTabViews.Portrait; break;
                // Track-number categories and any other media type have no target view, so the
                // click does nothing.
                case MediaTypes.TrackNoCategory: return;
                default:
                    return;
            }

            //Navigate
            var uid = category.NavigationUid;
            // Navigation is skipped when the category has no uid.
            if (!string.IsNullOrEmpty(uid))
            {
                // view always holds a value here because every case that does not return assigns
                // it.
                MainWndBase.NavigateToItemFromOtherTab(view.Value, uid);
            }
        }
    }

    #endregion
    #region IsCategory
    /// <summary>
    /// Decides whether the load-more entry is visible for a given data context.
    /// </summary>
    private class IsCategoryConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only these two types reach GetCategoryVm; anything else, including null, gives
            // false.
            if (value is MaeGroupItem || value is CategoryGroup)
            {
                var vm = MaeTabVm.GetCategoryVm(value);
                // Visible only for source, album or artist categories that report HasLoadMore.
                return (vm.MediaType == MediaTypes.SourceCategory || vm.MediaType == MediaTypes.AlbumCategory || vm.MediaType == MediaTypes.ArtistCategory) && vm.HasLoadMore;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding is one-way, so converting back is not supported.
            throw new NotImplementedException();
        }
        #endregion
    }

    #endregion
}
