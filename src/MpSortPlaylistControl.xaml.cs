/*
 * Code-behind for the playlist sort button and its context menu. The constructor loads
 * contextMenuSort from the control's resources and attaches it to buttonSort, passing
 * updateSortMenuItemsCheckedState as a callback. It also fills the static string table used by
 * PlaylistSortToStringConverter. Menu item clicks read an enum value from the item's Tag and pass
 * it with the CurrentPlaylistDataModel from DataContext to the business logic. That logic starts
 * null, so setMiniPlayerBusinessLogic must be called before any menu item is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MOP;
using BelsaTra.RSControls;
using CytaRo.MopConverters;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MpSortPlaylistControl.xaml
    /// </summary>
    public partial class MpSortPlaylistControl : UserControl
    {
        private ContextMenu contextMenuSort;
        
        public MpSortPlaylistControl()
        {
            this.InitializeComponent();
            this.contextMenuSort = GUIUtils.GetResource("contextMenuSort", this.Resources) as ContextMenu;
            buttonSort.attachContextMenu(contextMenuSort, updateSortMenuItemsCheckedState);
            LoadPlaylistSortToStringConverterResources();
        }

        IMiniPlayerBusinessLogic bussinessLogic = null;

        public void setMiniPlayerBusinessLogic(IMiniPlayerBusinessLogic bl)
        {
            bussinessLogic = bl;
        }

        protected void LoadPlaylistSortToStringConverterResources()
        {
            // The dictionary is static and shared, so it is filled only by the first instance.
            // Later instances find it non-null and return.
            if (null != PlaylistSortToStringConverter.resources)
                return;

            PlaylistSortToStringConverter.resources = new Dictionary<PlaylistSort, String>();
            // A sort order is added only if its string resource exists. Orders without one are
            // left out of the dictionary entirely.
            if (GUIUtils.ExistsResource("MiniPlayer_SortPlaylistMenu_UserDefined"))
                PlaylistSortToStringConverter.resources[PlaylistSort.PLSort_UserDefinedOrder] = GUIUtils.GetStringResource("MiniPlayer_SortPlaylistMenu_UserDefined");

            if (GUIUtils.ExistsResource("sortOrder_byTitleAsc"))
                PlaylistSortToStringConverter.resources[PlaylistSort.PLSort_TitleAsc] = GUIUtils.GetStringResource("sortOrder_byTitleAsc");

            if (GUIUtils.ExistsResource("MiniPlayer_SortPlaylistMenu_Artist_AZ"))
                PlaylistSortToStringConverter.resources[PlaylistSort.PLSort_Artist_AZ] = GUIUtils.GetStringResource("MiniPlayer_SortPlaylistMenu_Artist_AZ");

            if (GUIUtils.ExistsResource("sortOrder_byRecordingDateAsc"))
                PlaylistSortToStringConverter.resources[PlaylistSort.PLSort_RecordingDateAsc] = GUIUtils.GetStringResource("sortOrder_byRecordingDateAsc");

            if (GUIUtils.ExistsResource("sortOrder_byRecordingDateDesc"))
                PlaylistSortToStringConverter.resources[PlaylistSort.PLSort_RecordingDateDesc] = GUIUtils.GetStringResource("sortOrder_byRecordingDateDesc");

            if (GUIUtils.ExistsResource("MiniPlayer_SortPlaylistMenu_GroupedByArtist"))
                PlaylistSortToStringConverter.resources[PlaylistSort.PLSort_ArtistGroup_Track] = GUIUtils.GetStringResource("MiniPlayer_SortPlaylistMenu_GroupedByArtist");

            if (GUIUtils.ExistsResource("MiniPlayer_SortPlaylistMenu_GroupedByArtistAlbum"))
                PlaylistSortToStringConverter.resources[PlaylistSort.PLSort_ArtistAlbumGroup_Track] = GUIUtils.GetStringResource("MiniPlayer_SortPlaylistMenu_GroupedByArtistAlbum");

            if (GUIUtils.ExistsResource("MiniPlayer_SortPlaylistMenu_GroupedBySource"))
                PlaylistSortToStringConverter.resources[PlaylistSort.PLSort_SourceGroup_Track] = GUIUtils.GetStringResource("MiniPlayer_SortPlaylistMenu_GroupedBySource");
        }

        private void updateSortMenuItemsCheckedState()
        {
            CurrentPlaylistDataModel context = this.DataContext as CurrentPlaylistDataModel;

            bool isLastPlPlaylist = PlaylistItemTypesHelper.IsLastPL(context.CurrentPlaylistType);
            bool isSessionPlaylist = PlaylistItemTypesHelper.IsSessionPL(context.CurrentPlaylistType);

            // Despite its name, this callback only sets IsCombineDuplicatesEnabled. Example: a
            // session playlist outside cleaning-duplicates mode gives true, and the same playlist
            // in that mode gives false. Types that are neither IsLastPL nor IsSessionPL always
            // give false.
            context.IsCombineDuplicatesEnabled = !context.UIState.IsCleaningDuplicatesMode && (isLastPlPlaylist || isSessionPlaylist);
        }

        private void clickSortOrderMenuItem(object sender, RoutedEventArgs e)
        {
            CurrentPlaylistDataModel context = this.DataContext as CurrentPlaylistDataModel;
            MenuItem senderMenuItem = sender as MenuItem;
            // Clicks from senders that aren't a MenuItem are ignored.
            if (senderMenuItem != null)
            {
                // The item's Tag must hold a boxed PlaylistSort, because unboxing any other type
                // throws InvalidCastException.
                bussinessLogic.onSortPlaylist(context, (PlaylistSort)senderMenuItem.Tag);
            }
        }

        private void clickSortOrderForLastPlaysetsMenuItem(object sender, RoutedEventArgs e)
        {
            CurrentPlaylistDataModel context = this.DataContext as CurrentPlaylistDataModel;
            MenuItem senderMenuItem = sender as MenuItem;
            if (senderMenuItem != null)
            {
                // Here the Tag must hold a DuplicatesRecodingDate value instead, since these items
                // set a duplicates option and don't choose a sort order.
                bussinessLogic.onDuplicatesRecordingDateOption(context, (DuplicatesRecodingDate)senderMenuItem.Tag);
            }
        }
    }
}
