/*
 * Code-behind for the single-station view: it ties a main-station playlist, a radio/podcasts list,
 * a suggestions list and a history list to shared business logic and a rip data context. The
 * business logic is stored statically through setGlobalRTBussinesLogic before the control loads,
 * and OnLoaded wires it into the playlists, child list boxes and overlay menu. Mouse-down handlers
 * make one list the active one by clearing the other lists' picks from the shared selected-items
 * list. Selection handlers forward changes only for the active list. Tab clicks pause and resume
 * named resources and request data for the main station's stream, and command-menu handlers act on
 * history items.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Navigation;
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using SolneTor;
using GlobalPlayer;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo
{
  public partial class RadioSingleStation : UserControl
  {
    /// <summary>
    /// Shared by every instance; it must be set before any instance raises Loaded, or OnLoaded
    /// throws.
    /// </summary>
    static private RTBusinessLogic globalRTBusinessLogic;

    private PlayListForListBoxImpl playList4MainStation = null;
    private PlayListForListBoxImpl playList4HistorySongs = null;

    private RTListDataContext ripListDataContext = null;
    /// <summary>
    /// Null until setRTBussinesLogic runs; most handlers below dereference it without a check and
    /// so assume Loaded has already happened.
    /// </summary>
    private RTBusinessLogic bussinesLogic = null;

    public RadioSingleStation()
    {
      InitializeComponent();

      playList4MainStation = new PlayListForListBoxImpl("RADIO SINGLE STATION", string.Empty, listBox4MainStation, null);
      playList4MainStation.IsTormeraServerList = true;

      playList4HistorySongs = new PlayListForListBoxImpl("RADIO SINGLE STATION_History_Songs", string.Empty, listBoxPlaylistHistoryList, null);
      playList4MainStation.IS_SINGLE_STATION_PLAYLIST = true;

      // Watching the container generator lets the handler below select an item named by the data
      // context as soon as it is added to the list.
      listBox4MainStation.ItemContainerGenerator.ItemsChanged += new System.Windows.Controls.Primitives.ItemsChangedEventHandler(this.listBox4MainStation_ItemContainerGenerator_ItemsChanged);
      newsCtrl.init("News_SingleStation");
      // Wiring waits for Loaded so the static business logic can be supplied after construction;
      // in WPF, Loaded can fire again when the control re-enters the tree, which simply repeats
      // the wiring.
      Loaded += OnLoaded;
    }

    public PlayListForListBoxImpl PlayList4HistorySongs
    {
      get { return playList4HistorySongs; }
    }

    #region Implementation
    public static void setGlobalRTBussinesLogic(RTBusinessLogic bl)
    {
      globalRTBusinessLogic = bl;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      if (globalRTBusinessLogic == null)
      {
        throw new Exception("globalRTBusinessLogic was not set");
      }
      setRTBussinesLogic(globalRTBusinessLogic);
    }
    /// <summary>
    /// Publishes the main-station playlist to both the business logic and the data context and
    /// forwards the logic to both child list boxes. The overlay menu is configured only when it is
    /// a CommandMenuAdvancedOperations; otherwise it is left as is.
    /// </summary>
    public void setRTBussinesLogic(RTBusinessLogic bl)
    {
      bussinesLogic = bl;

      bussinesLogic.SingleStationGUIList = playList4MainStation;

      radioStationsListBox.setRTBussinesLogic(bl);
      radioAndPoscastsStationsListBox.setRTBussinesLogic(bl);

      // Cached here and read by every mouse and selection handler, which therefore assume this
      // method has run.
      ripListDataContext = bl.DataModel.RipDataContext;
      ripListDataContext.RadioTabSingleStationViewPlaylist = playList4MainStation;

      var overlayMenu = OverlayHelper.GetOverlayCommandMenu(this.listBox4MainStation) as TabAutorip.CommandMenuAdvancedOperations;
      if (overlayMenu != null)
      {
        overlayMenu.BusinessLogic = bl;
        overlayMenu.PlayList = playList4MainStation;
      }
    }

    #endregion

    #region MouseEvents
    private void radioAndPoscastsStationsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (sender == this.radioAndPoscastsStationsListBox)
      {
        // Forwards only while the view is visible and this list is the active one, so changes in
        // an inactive list leave the shared selection alone.
        if (ripListDataContext.IsSingleStationViewVisible)
          if (ripListDataContext.CurrentActiveList == RTListDataContext.eCurrentActiveList.RADIO_PODCASTS_LIST)
            ripListDataContext.SetSelectedItems(this.radioAndPoscastsStationsListBox.getCurrentListItems(), e.RemovedItems, e.AddedItems);
      }
    }
    /// <summary>
    /// Steps in order: drop the main station and the suggestion list's picks from the shared
    /// selection, clear the other two lists, then mark this list active.
    /// </summary>
    private void radioAndPoscastsStationsListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (ripListDataContext.CurrentSingleStation.MainStation != null)
        ripListDataContext.SelectedItemsForCurrentList.Remove(ripListDataContext.CurrentSingleStation.MainStation);

      if (radioStationsListBox.getSelectedItems() != null)
      {
        List<RTListItem> selectedRTItems = radioStationsListBox.getSelectedItems().OfType<RTListItem>().ToList();
        ripListDataContext.SelectedItemsForCurrentList.RemoveAll(itm => selectedRTItems.Contains(itm));
      }

      listBox4MainStation.UnselectAll();
      radioStationsListBox.unselectAllItems();
      ripListDataContext.CurrentActiveList = RTListDataContext.eCurrentActiveList.RADIO_PODCASTS_LIST;
    }

    private void suggesstionListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (sender == this.radioStationsListBox)
      {
        if (ripListDataContext.IsSingleStationViewVisible)
          if (ripListDataContext.CurrentActiveList == RTListDataContext.eCurrentActiveList.SUGGESTION_LIST)
            ripListDataContext.SetSelectedItems(this.radioStationsListBox.getCurrentListItems(), e.RemovedItems, e.AddedItems);
      }
    }
    /// <summary>
    /// Mirror of the radio/podcasts mouse-down handler with the two side lists swapped.
    /// </summary>
    private void suggesstionListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (ripListDataContext.CurrentSingleStation.MainStation != null)
        ripListDataContext.SelectedItemsForCurrentList.Remove(ripListDataContext.CurrentSingleStation.MainStation);
      
      if (radioAndPoscastsStationsListBox.getSelectedItems() != null)
      {
        List<RTListItem> selectedRTItems = radioAndPoscastsStationsListBox.getSelectedItems().OfType<RTListItem>().ToList();
        ripListDataContext.SelectedItemsForCurrentList.RemoveAll(itm => selectedRTItems.Contains(itm));
      }
      
      listBox4MainStation.UnselectAll();
      radioAndPoscastsStationsListBox.unselectAllItems();
      ripListDataContext.CurrentActiveList = RTListDataContext.eCurrentActiveList.SUGGESTION_LIST;
    }

    /// <summary>
    /// Only acts once business logic is set. It clears the main list's selection when the context
    /// asks. On an Add, it selects the item the context names, provided the item is present
    /// (IndexOf gives -1 otherwise) and not already selected.
    /// </summary>
    private void listBox4MainStation_ItemContainerGenerator_ItemsChanged(object sender, System.Windows.Controls.Primitives.ItemsChangedEventArgs e)
    {
      using (ScopedTraceNETSafe scopedTrace = new ScopedTraceNETSafe("RadioStationsListBox.OnListRadioItems_ItemContainerGenerator_ItemsChanged", this))
      {
        if (bussinesLogic != null)
        {
          if (ripListDataContext.RemoveCurrentSelectionFromList)
          {
            listBox4MainStation.SelectedItem = null;
          }
          if (ripListDataContext.ThisItemShouldBeAddedToSelectedItemsOfCurrentList != null)
          {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
              int index = listBox4MainStation.Items.IndexOf(ripListDataContext.ThisItemShouldBeAddedToSelectedItemsOfCurrentList);
              if (index >= 0)
              {
                if (listBox4MainStation.SelectedItem != listBox4MainStation.Items[index])
                {
                  listBox4MainStation.SelectedItem = listBox4MainStation.Items[index];
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Unlike the side lists' handlers, this one keeps the main station in the shared selection,
    /// since this list is becoming the active one.
    /// </summary>
    private void listBox4MainStation_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (radioStationsListBox.getSelectedItems() != null)
      {
        List<RTListItem> selectedRTItems = radioStationsListBox.getSelectedItems().OfType<RTListItem>().ToList();
        ripListDataContext.SelectedItemsForCurrentList.RemoveAll(itm => selectedRTItems.Contains(itm));
      }

      if (radioAndPoscastsStationsListBox.getSelectedItems() != null)
      {
        List<RTListItem> selectedRTItems = radioAndPoscastsStationsListBox.getSelectedItems().OfType<RTListItem>().ToList();
        ripListDataContext.SelectedItemsForCurrentList.RemoveAll(itm => selectedRTItems.Contains(itm));
      }

      radioStationsListBox.unselectAllItems();
      radioAndPoscastsStationsListBox.unselectAllItems();

      ripListDataContext.CurrentActiveList = RTListDataContext.eCurrentActiveList.MAIN_STATION_LIST;
    }
    private void listBox4MainStation_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (sender == this.listBox4MainStation)
      {
        if (ripListDataContext.IsSingleStationViewVisible)
          if (ripListDataContext.CurrentActiveList == RTListDataContext.eCurrentActiveList.MAIN_STATION_LIST)
            ripListDataContext.SetSelectedItems(this.listBox4MainStation.Items, e.RemovedItems, e.AddedItems);
        // Runs on every selection change of the main list, whether or not the change was forwarded
        // to the data context.
        bussinesLogic.ListSelectionChanged();
      }
    }
    private void listBoxPlaylistHistoryList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (sender == this.listBoxPlaylistHistoryList)
      {
        var dataModel = bussinesLogic.DataModel;
        if (dataModel != null)
        {
          // The as cast yields null when nothing is selected or the item is another type, and that
          // null clears the station's selected history item.
          RTHistoryItem historyItem = this.listBoxPlaylistHistoryList.SelectedItem as RTHistoryItem;
          ripListDataContext.CurrentSingleStation.SelectedHistoryItem = historyItem;
        }
      }
    }
    /// <summary>
    /// Hands the link's absolute URI to the shell; any failure to start it is swallowed, so nothing
    /// is shown to the user.
    /// </summary>
    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      try
      {
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
      }
      catch (Exception) { }
    }


    #endregion
    #region Tab Events

    /// <summary>
    /// Each tab handler acts only when its toggle ends up checked. The resource keys are plain
    /// strings shared by all four handlers, so a renamed key must change in each of them.
    /// </summary>
    private void OnShowsAndPodcastsTab_Click(object sender, RoutedEventArgs e)
    {
      if (sender is WPFToggleButton)
      {
        WPFToggleButton wpfToggleButton = sender as WPFToggleButton;
        if (wpfToggleButton.IsChecked == true)
        {
          bussinesLogic.ResumeResource("showsAndPodcats");
          bussinesLogic.PauseResource("songHistory");
          bussinesLogic.PauseResource("suggestion");

          bussinesLogic.PauseResource("artist");

          // Assumes the current single station has a main station with a stream item; the request
          // is keyed by that stream's UID.
          bussinesLogic.RequestShowsAndPodcasts( ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
        }
      }
    }
    private void OnSuggestionsTab_Click(object sender, RoutedEventArgs e)
    {
      if (sender is WPFToggleButton)
      {
        WPFToggleButton wpfToggleButton = sender as WPFToggleButton;
        if (wpfToggleButton.IsChecked == true)
        {
          bussinesLogic.ResumeResource("suggestion");
          // The suggestions and history tabs keep the artist resource running because both request
          // frequently playing artists below.
          bussinesLogic.ResumeResource("artist");

          bussinesLogic.PauseResource("songHistory");
          bussinesLogic.PauseResource("showsAndPodcats");

          bussinesLogic.RequestSimilarStations( ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);

          bussinesLogic.RequestFrequentlyPlayingArtists( ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
        }
      }
    }

    private void OnHistoryTab_Click(object sender, RoutedEventArgs e)
    {
      if (sender is WPFToggleButton)
      {
        WPFToggleButton wpfToggleButton = sender as WPFToggleButton;
        if (wpfToggleButton.IsChecked == true)
        {
          bussinesLogic.ResumeResource("songHistory");
          bussinesLogic.ResumeResource("artist");

          bussinesLogic.PauseResource("suggestion");
          bussinesLogic.PauseResource("showsAndPodcats");

          bussinesLogic.RequestHistorySongs(ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
          bussinesLogic.RequestFrequentlyPlayingArtists( ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
        }
      }
    }

    /// <summary>
    /// News pauses all four resources and requests nothing for the station.
    /// </summary>
    private void OnNewsTab_Click(object sender, RoutedEventArgs e)
    {
      if (sender is WPFToggleButton)
      {
        WPFToggleButton wpfToggleButton = sender as WPFToggleButton;
        if (wpfToggleButton.IsChecked == true)
        {
          bussinesLogic.PauseResource("artist");
          bussinesLogic.PauseResource("songHistory");
          bussinesLogic.PauseResource("suggestion");
          bussinesLogic.PauseResource("showsAndPodcats");
        }
      }
    }
    #endregion
    #region CommandMenu Events

    private void chkShowOnlyLocalHistory_Change(object sender, RoutedEventArgs e)
    {
      // The checkbox event can fire before the logic is wired; IsChecked.Value assumes the box is
      // not in its indeterminate state.
      if (bussinesLogic == null) return;

      bool isChecked = (sender as CheckBox).IsChecked.Value;
      // The setting is stored first, then the history list is rebuilt with the same flag so both
      // agree.
      bussinesLogic.AutoRipCfg.setShowOnlyLocalHistoryTracks(isChecked);
      bussinesLogic.RebuildHistoryList(isChecked);
    }
    private void PlayCommandMenuItem_Click(object sender, RoutedEventArgs e)
    {
      var commandMenuItem = sender as CommandMenuItem;
      var historyItem = commandMenuItem.FirstRelatedItem;

      // Plays the menu's first related item as given, without checking its type.
      playList4HistorySongs.playObject(historyItem, true);
    }
    private void StopCommandMenuItem_Click(object sender, RoutedEventArgs e)
    {
      playList4HistorySongs.stopCurrentItem();
    }
    private void SaveCommandMenuItem_Click(object sender, RoutedEventArgs e)
    {
      var commandMenuItem = sender as CommandMenuItem;
      RTHistoryItem historyItem = commandMenuItem.FirstRelatedItem as RTHistoryItem;
      // A missing or non-history item, or one without a track, leads to nothing being sent.
      var historyTrack = historyItem?.Track;
      if (historyTrack != null)
        bussinesLogic.ManagedRadioBussinessLogic.SendHistorySongToPPQ(historyTrack);
    }

    /// <summary>
    /// This handler and the artist-in-music handler below make the same call with artist and title;
    /// historyItem is not null-checked.
    /// </summary>
    private void SearchCommandMenuItem_Click(object sender, RoutedEventArgs e)
    {
      var commandMenuItem = sender as CommandMenuItem;
      RTHistoryItem historyItem = commandMenuItem.FirstRelatedItem as RTHistoryItem;
      bussinesLogic.SearchMoreMusicForArtistAndTitle(historyItem.Artist, historyItem.Title);
    }
    private void ShowArtistInMusicCommandMenuItem_Click(object sender, RoutedEventArgs e)
    {
      var commandMenuItem = sender as CommandMenuItem;
      RTHistoryItem historyItem = commandMenuItem.FirstRelatedItem as RTHistoryItem;
      bussinesLogic.SearchMoreMusicForArtistAndTitle(historyItem.Artist, historyItem.Title);
    }

    private void AddToWishlistCommandMenuItem_Click(object sender, RoutedEventArgs e)
    {
      var commandMenuItem = sender as CommandMenuItem;
      // Related items that are not RTHistoryItem are dropped by OfType; artists go to the wishlist
      // as listed, duplicates included.
      var historyItems = commandMenuItem.RelatedItems as List<object>;
      string[] artists = historyItems.OfType<RTHistoryItem>().Select(h => h.Artist).ToArray();
      bussinesLogic.AddArtistsToWishList(artists);
    }

    private void FrequentArtistsListBox_Loaded(object sender, RoutedEventArgs e)
    {
      // The menu gets whatever bussinesLogic holds when the list loads, which is null if
      // setRTBussinesLogic has not run yet.
      var overlayMenu = OverlayHelper.GetOverlayCommandMenu(sender as DependencyObject) as CommandMenuRadioForArtists;
      if (overlayMenu != null)
      {
        overlayMenu.BusinessLogic = bussinesLogic;
      }
    }

    #endregion
  }
}
