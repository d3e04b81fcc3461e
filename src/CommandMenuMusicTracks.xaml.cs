/*
 * Serves as the context menu for music tracks and search results: each command hands the selected
 * results to the search-music business logic, and that logic's data model decides which items show
 * and how they are marked. On load, the stored record choice marks the link and record commands,
 * and the clicks write that choice back for the next opening. When the "save as video" placeholder
 * becomes visible, the menu fetches the quality formats in the background and inserts one item per
 * format in the placeholder's place. The height of those items is saved to the config and restored
 * in the constructor.
 */
using TormeraComponents.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BelsaTra.RSControls.CommandMenuFramework;
using CytaRo.Common.Cmf;
using BelsaTra.ArtistBrowser;
using System.Threading.Tasks;
using BelsaTra.Utils;
using TormeraComponents.Favorites;
using ManagedConfig;
using System.Windows.Controls;
using SearchMusic;
using Wishlist;
using TormeraComponents;
using jData.media;

namespace CytaRo
{
  public partial class CommandMenuMusicTracks : CommandMenuMusicBase, ICommandMenuWithWishes
  {
    public CommandMenuMusicTracks()
    {
      InitializeComponent();

      WishHelper.RegisterWishCommands(this);

      // Setting this from the config fires SaveAsVideoHeightChanged, which writes the same value
      // back to the config. The callback does not fire if the config holds NaN, the property's
      // default.
      SaveAsVideoHeight = CSearchMusicConfig.Instance.SaveAsVideoLoadingItemHeight;
    }

    public override List<object> RelatedItems
    {
      get
      {
        return base.RelatedItems;
      }

      set
      {
        base.RelatedItems = value;

        // Changing the related items can change the Target, so the group of BrowseToArtistMenuItem
        // is recomputed after every assignment.
        UpdateGroupForBrowseToArtistMenuItem();
      }
    }

    protected override List<object> ReplaceRelatedItems(List<object> originalRelatedItems)
    {
      var businessLogic = BusinessLogic;

      if (businessLogic == null)
        return null;

      // Keeps every SearchResultData and each group whose SearchResults is empty. A group that
      // holds results is dropped, and so is any item of another type.
      var res = (businessLogic as SearchMusicBusinessLogic).DataModel.BuildListForTracksAndSearchResults(originalRelatedItems).Where(i => i is SearchResultData || (i is SearchMusicGroupBase && (i as SearchMusicGroupBase).SearchResults.Count == 0)).OfType<object>().ToList();

      if (res == null)
        res = originalRelatedItems;

      return res;
    }

    /// <summary>
    /// Saves the height to the config on every change, so the next menu starts at the last measured
    /// height.
    /// </summary>
    private static void SaveAsVideoHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      CSearchMusicConfig.Instance.SaveAsVideoLoadingItemHeight = (d as CommandMenuMusicTracks).SaveAsVideoHeight;
    }

    public static readonly DependencyProperty DefaultQualityItemProperty = DependencyProperty.Register("DefaultQualityItem", typeof(DownloadQualitySelectionViewModel.QualityItem), typeof(CommandMenuMusicTracks));

    public DownloadQualitySelectionViewModel.QualityItem DefaultQualityItem
    {
      get { return (DownloadQualitySelectionViewModel.QualityItem)GetValue(DefaultQualityItemProperty); }
      private set { SetValue(DefaultQualityItemProperty, value); }
    }

    /// <summary>
    /// NaN is the default. UpdateSaveAsVideoHeight also turns a zero sum into NaN, so a height of 0
    /// is never stored.
    /// </summary>
    public static readonly DependencyProperty SaveAsVideoHeightProperty = DependencyProperty.Register("SaveAsVideoHeight", typeof(double), typeof(CommandMenuMusicTracks), new PropertyMetadata(double.NaN, SaveAsVideoHeightChanged));

    public double SaveAsVideoHeight
    {
      get { return (double)GetValue(SaveAsVideoHeightProperty); }
      set { SetValue(SaveAsVideoHeightProperty, value); }
    }

    protected override void OnLoaded()
    {
      base.OnLoaded();

      // The placeholder only becomes visible when recording is allowed. That change triggers
      // SaveAsVideoLoadingMenuItem_IsVisibleChanged, which loads the quality items.
      if ((BusinessLogic as SearchMusicBusinessLogic).DataModel.IsRecordingAllowed)
      {
        SaveAsVideoLoadingMenuItem.Visibility = Visibility.Visible;
      }

      // Drops the quality items from the previous opening, so the list is rebuilt for the current
      // results.
      RemoveQualityItems();

      WidthHelperItem.MinWidth = 0; // save ram

      // In the wishes view, none of the three commands carries a record_on or record_off marking.
      if (MainWndStatus.Instance.IsCurrentTabView_Music_Wishes)
      {
        SaveLinkMenuItem.CommandType = RecordMenuItem.CommandType = StopRecordingMenuItem.CommandType = CommandTypes.normal;
      }
      else
      {
        // The choice stored by the last click picks the marked command. For example, after Record
        // or Stop, both of those show record_on and SaveLink shows record_off. With no stored
        // choice, all three show record_off.
        switch ((BusinessLogic as SearchMusicBusinessLogic).DataModel.RecordChoice)
        {
          case RecordChoiceType.LINK:
            SaveLinkMenuItem.CommandType = CommandTypes.record_on;
            RecordMenuItem.CommandType = StopRecordingMenuItem.CommandType = CommandTypes.record_off;
            break;

          case RecordChoiceType.RECORD:
            SaveLinkMenuItem.CommandType = CommandTypes.record_off;
            RecordMenuItem.CommandType = StopRecordingMenuItem.CommandType = CommandTypes.record_on;
            break;

          default:
            SaveLinkMenuItem.CommandType = RecordMenuItem.CommandType = StopRecordingMenuItem.CommandType = CommandTypes.record_off;
            break;
        }
      }

      string itemUid = null;

      // The UID item is shown only when debug items are enabled and the first original item is a
      // CompilationGuiItemData with a UID. In every other case it is collapsed.
      if (CommonConfig.Instance.ShowDebugInformationMenuItems && OriginalRelatedItems != null && OriginalRelatedItems.Count > 0)
      {
        itemUid = ((OriginalRelatedItems[0] as CompilationGuiItemData)?.ItemUid);
      }

      if (itemUid != null)
      {
        ShowItemUIDMenuItem.Header = itemUid;
        ShowItemUIDMenuItem.Visibility = Visibility.Visible;
      }
      else
      {
        ShowItemUIDMenuItem.Visibility = Visibility.Collapsed;
      }
    }

    public CommandMenuItem WishMenuItem { get { return wishMenuItem; } }
    public CommandMenuItem UnwishMenuItem { get { return unwishMenuItem; } }

    /// <summary>
    /// Ignores sender and reads OriginalRelatedItems, the list before ReplaceRelatedItems filtered
    /// it. Only items that implement IWishableItem are returned.
    /// </summary>
    public IEnumerable<IWishableItem> GetWishItems(object sender)
    {
      return OriginalRelatedItems.OfType<IWishableItem>();
    }

    protected override bool PassItemContainer(System.Windows.FrameworkElement container)
    {
      // A container whose DataContext is itself a FrameworkElement is always rejected. For a null
      // container this extra test passes, so the result depends on the base.
      return base.PassItemContainer(container) && !(container?.DataContext is FrameworkElement);
    }

    private void CommandMenuItem_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      var mi = sender as CommandMenuItem;
      // MinWidth only ever grows. For example, with widths of 120 and then 90, MinWidth stays at
      // 120, so the menu does not shrink while its headers change.
      mi.MinWidth = Math.Max(mi.MinWidth, mi.ActualWidth);
    }

    private void SaveLinkMenuItem_Click(object sender, RoutedEventArgs e)
    {
      (BusinessLogic as SearchMusicBusinessLogic).DataModel.RecordChoice = RecordChoiceType.LINK;
      (BusinessLogic as SearchMusicBusinessLogic).linkSearchResultsToPlayer(GetSearchResults(sender).ToList());
    }

    private void RecordMenuItem_Click(object sender, RoutedEventArgs e)
    {
      (BusinessLogic as SearchMusicBusinessLogic).DataModel.RecordChoice = RecordChoiceType.RECORD;

      var resultDatas = GetSearchResults(sender).ToList();

      // Music-track views record audio; any other view uses the general Record.
      if ((BusinessLogic as SearchMusicBusinessLogic).DataModel.IsMusicTracks)
        (BusinessLogic as SearchMusicBusinessLogic).RecordAsAudio(resultDatas);
      else
        (BusinessLogic as SearchMusicBusinessLogic).Record(resultDatas);

      // The watcher follows ActivityState on each result's TormeraItem, tied to this menu.
      new PropertyWatcher<SearchResultData>(this, resultDatas).Start("ActivityState", i => i.TormeraItem);
    }

    private void StopRecordingMenuItem_Click(object sender, RoutedEventArgs e)
    {
      (BusinessLogic as SearchMusicBusinessLogic).DataModel.RecordChoice = RecordChoiceType.RECORD;

      var resultDatas = GetSearchResults(sender).ToList();

      (BusinessLogic as SearchMusicBusinessLogic).StopRecord(resultDatas);

      new PropertyWatcher<SearchResultData>(this, resultDatas).Start("ActivityState", i => i.TormeraItem);
    }

    private async void SaveAsVideoLoadingMenuItem_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Only a change to visible counts. The collapse at the end of this handler raises the event
      // again with false, and that is ignored.
      if ((bool)e.NewValue)
      {
        DefaultQualityItem = null;

        var list = await QualityFormatListHelper.GetQualityList(BusinessLogic, GetSearchResult(sender));

        // A null list means a newer request has started since this one (see
        // QualityFormatListHelper). The placeholder then stays visible for that newer request.
        if (list == null)
          return;

        // The constructor receives the negation of IsMusicTracks.
        var qualityChoosingAdapter = new SearchDownloadQualitySelectionViewModel(!(BusinessLogic as SearchMusicBusinessLogic).DataModel.IsMusicTracks);

        AddQualityItems(qualityChoosingAdapter.GetQualityItemList(list));

        SaveAsVideoLoadingMenuItem.Visibility = Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Inserts each quality item at the placeholder's index, moving the index up each time, so the
    /// items keep their order and the placeholder ends up after them. For example, with the
    /// placeholder at 5 and three items, they take 5, 6 and 7, and the placeholder moves to 8. If
    /// several items are selected, the last one becomes DefaultQualityItem.
    /// </summary>
    private void AddQualityItems(List<DownloadQualitySelectionViewModel.QualityItem> qualityList)
    {
      RemoveQualityItems();

      int insertPos = Items.IndexOf(SaveAsVideoLoadingMenuItem);

      foreach (var qualityItem in qualityList)
      {
        Items.Insert(insertPos++, new QualityCommandMenuItem(SaveAsVideoLoadingMenuItem, qualityItem));

        if (qualityItem.IsSelected)
          DefaultQualityItem = qualityItem;
      }

      // ActualHeight is zero until the new items are laid out, so the measurement is queued at
      // Render priority.
      Dispatcher.BeginInvoke(new Action(UpdateSaveAsVideoHeight), System.Windows.Threading.DispatcherPriority.Render);
    }

    private void RemoveQualityItems()
    {
      // The items are copied with ToList first, because the loop removes from the collection it
      // would otherwise be enumerating.
      foreach (var qualityItem in this.Items.OfType<QualityCommandMenuItem>().ToList())
        this.Items.Remove(qualityItem);
    }

    private void UpdateSaveAsVideoHeight()
    {
      // With no quality items, the stored height is left unchanged. For example, three rendered
      // items of 24 each store 72, which SaveAsVideoHeightChanged then persists.
      var qualityItemList = this.Items.OfType<QualityCommandMenuItem>().ToList();

      if (qualityItemList.Count == 0)
        return;

      var sum = qualityItemList.Sum(i => i.ActualHeight);

      if (sum == 0)
        sum = double.NaN;

      SaveAsVideoHeight = sum;
    }

    class QualityCommandMenuItem : CommandMenuItem
    {
      private DownloadQualitySelectionViewModel.QualityItem qualityItem;

      /// <summary>
      /// RelatedItems, Group and Style are copied from the placeholder, so the item acts on the
      /// same results and sits in the same group.
      /// </summary>
      public QualityCommandMenuItem(CommandMenuItem commandMenuItem, DownloadQualitySelectionViewModel.QualityItem qualityItem)
      {
        this.qualityItem = qualityItem;

        if (qualityItem.AsAudio)
          Icon = GUIUtils.GetResource("ic_pathGeometry_download_audio");
        else
          Icon = GUIUtils.GetResource("ic_pathGeometry_download_video");

        Header = qualityItem;

        CommandType = (qualityItem.IsSelected ? CommandTypes.active : CommandTypes.inactive);

        RelatedItems = commandMenuItem.RelatedItems;
        Group = commandMenuItem.Group;
        Style = commandMenuItem.Style;
      }

      protected override void OnClick()
      {
        base.OnClick();

        var bl = (CommandMenu as CommandMenuMusicBase).BusinessLogic;
        // Reads the results from the RelatedItems copied in the constructor, through the same
        // static helper the named click handlers use.
        var resultDatas = GetSearchResults(this).ToList();

        if (qualityItem.AsAudio)
        {
          ((SearchMusicBusinessLogic)bl).RecordAsAudio(resultDatas);
        }
        else
        {
          ((SearchMusicBusinessLogic)bl).RecordVideoInSpecificFormat(resultDatas, qualityItem.Format);
        }

        new PropertyWatcher<SearchResultData>(CommandMenu, resultDatas).Start("ActivityState", i => i.TormeraItem);
      }
    }

    /// <summary>
    /// Only the most recent request returns its list. Older ones return null, so a slow earlier
    /// load cannot overwrite a newer one.
    /// </summary>
    class QualityFormatListHelper
    {
      /// <summary>
      /// One static counter is shared by every menu instance.
      /// </summary>
      private static int revision = 0;

      public static async Task<AlternativeQualityFormatList> GetQualityList(Wishlist.WishesAndSearchBusinessLogicBase businessLogic, SearchResultData resultData)
      {
        // Takes the value from before the increment. For example, request A gets 0 and the counter
        // becomes 1, then request B gets 1 and the counter becomes 2. When A finishes, 0 does not
        // equal 1, so A returns null; B's 1 matches and B returns its list.
        int lastRevision = revision++;

        // Both the plugin query and the JSON parse run on a pool thread, keeping the UI thread
        // free while the menu is open.
        var list = await Task.Run(() => AlternativeQualityFormatList.ParseJson((businessLogic as SearchMusicBusinessLogic).retrieveQualityChoosingDataFromPlugin(resultData)));

        if (lastRevision == revision - 1)
          return list;

        return null;
      }
    }

    private void RecordAsVideoOrAudio_Click(object sender, RoutedEventArgs e)
    {
      (BusinessLogic as SearchMusicBusinessLogic).Record(GetSearchResults(sender).ToList<SearchResultData>());
    }

    private void RecordAsAudio_Click(object sender, RoutedEventArgs e)
    {
      (BusinessLogic as SearchMusicBusinessLogic).RecordAsAudio(GetSearchResults(sender).ToList<SearchResultData>());
    }

    private void BrowseToArtist_Click(object sender, RoutedEventArgs e)
    {
      // Only the first related item is used; its Artist looks up the proposal from the cache or
      // the server.
      var item = GetItem(sender);
      (BusinessLogic as SearchMusicBusinessLogic).selectMainItemInCurrentTab(SearchProposalItem.getArtistProposalFromCacheOrServer(item.Artist), false);
    }

    /// <summary>
    /// Both headers are read from resources once, when the type is initialized.
    /// </summary>
    static readonly string moreInfoAboutArtistGroupHeader = GUIUtils.GetResource("cmf_MoreInfoAboutArtist_Group") as string;
    static readonly string musicBrowsingGroupHeader = GUIUtils.GetResource("cmf_MusicBrowsing_Group") as string;

    private void UpdateGroupForBrowseToArtistMenuItem()
    {
      var itemDataContext = Target?.DataContext;

      // Top-hits items and artist rows place the command under the "more info about artist" group;
      // every other target places it under music browsing.
      if (itemDataContext is ListView_TopHitsItem || itemDataContext is ArtistDataForTrackSearch)
        BrowseToArtistMenuItem.Group = moreInfoAboutArtistGroupHeader;
      else
        BrowseToArtistMenuItem.Group = musicBrowsingGroupHeader;

      // Refresh is called so the new Group takes effect in the shown menu.
      Refresh();
    }

    private void BrowseToTrack_Click(object sender, RoutedEventArgs e)
    {
      var item = GetItem(sender);
      // The item may be replaced by its parent group through ref before its Artist and Title are
      // read. If no proposal comes back, nothing is selected.
      BrowseToTrackFilter.ReplaceSearchResultWithParentGroup((BusinessLogic as SearchMusicBusinessLogic).DataModel, ref item);
      var proposal = SearchProposalItem.getArtistTrackProposalFromServer(item.Artist, item.Title, false);
      if (proposal != null)
        (BusinessLogic as SearchMusicBusinessLogic).selectMainItemInCurrentTab(proposal, false);
    }

    private void SearchForTrack_Click(object sender, RoutedEventArgs e)
    {
      (BusinessLogic as SearchMusicBusinessLogic).DataModel.IsSearchTabSelected = true;
      var item = GetItem(sender);
      BrowseToTrackFilter.ReplaceSearchResultWithParentGroup((BusinessLogic as SearchMusicBusinessLogic).DataModel, ref item);
      var proposal = SearchProposalItem.getArtistTrackProposalFromServer(item.Artist, item.Title, false);
      if (proposal != null)
        (BusinessLogic as SearchMusicBusinessLogic).selectMainItemInCurrentTab(proposal, false);
    }

    private void OpenInBrowser_Click(object sender, RoutedEventArgs e)
    {
      BrowserHelper.OpenUrl(GetSearchResult(sender)?.UrlOfSourcePage);
    }

    private void SearchOnGoogleMenuItem_Click(object sender, RoutedEventArgs e)
    {
      var itemDataContext = Target?.DataContext;

      // Prefers the album artist of a top-hits album and falls back to the Artist of an
      // ArtistDataForTrackSearch. For any other target the name is null.
      string artistName = ((itemDataContext as ListView_TopHitsItem)?.ListItemData as TopHitsAlbum)?.albumArtist ?? (itemDataContext as ArtistDataForTrackSearch)?.Artist;
      BrowsingHelper.SearchOnGoogleForArtist(artistName);
    }

    private void SearchOnWikipediaMenuItem_Click(object sender, RoutedEventArgs e)
    {
      var itemDataContext = Target?.DataContext;

      string artistName = ((itemDataContext as ListView_TopHitsItem)?.ListItemData as TopHitsAlbum)?.albumArtist ?? (itemDataContext as ArtistDataForTrackSearch)?.Artist;
      BrowsingHelper.SearchOnWikipediaForArtist(artistName);
    }

    private async void FavorMenuItem_Click(object sender, RoutedEventArgs e)
    {
      // Adds to the active list every UID FavorItemFilter returns for the original items, with no
      // filter on null, unlike FavorToMenuItem_Click.
      await FavoritesBusinessLogic.Instance.AddAsync(FavoritesDataModel.Instance.ActiveList, OriginalRelatedItems.Select(i => FavorItemFilter.GetUid(i)).ToArray());
    }

    private async void FavorToMenuItem_Click(object sender, RoutedEventArgs e)
    {
      // The target list is the DataContext of the submenu item that was actually clicked, taken
      // from OriginalSource rather than sender.
      var favlist = (e.OriginalSource as CommandMenuItem)?.DataContext as FavoriteListItem;
      if (favlist != null)
      {
        var uids = OriginalRelatedItems.Select(i => FavorItemFilter.GetUid(i)).Where(i => i != null).ToArray();
        // After nulls are removed, nothing is added if no UIDs remain.
        if (uids.Any())
          await FavoritesBusinessLogic.Instance.AddAsync(favlist, uids);
      }
    }

    private async void UnfavorMenuItem_Click(object sender, RoutedEventArgs e)
    {
      await FavoritesBusinessLogic.Instance.RemoveAsync(FavoritesDataModel.Instance.ActiveList, OriginalRelatedItems.Select(i => FavorItemFilter.GetUid(i)).ToArray());
    }

    private static SearchMusicItemBase GetItem(object sender)
    {
      // Uses only the first related item; an item of another type yields null.
      return (sender as CommandMenuItem).FirstRelatedItem as SearchMusicItemBase;
    }

    private static SearchResultData GetSearchResult(object sender)
    {
      return GetItem(sender) as SearchResultData;
    }

    private static IEnumerable<SearchMusicItemBase> GetItems(object sender)
    {
      // Uses all related items, unlike GetItem; items of other types are skipped.
      return (sender as CommandMenuItem).RelatedItems.OfType<SearchMusicItemBase>();
    }

    private static IEnumerable<SearchResultData> GetSearchResults(object sender)
    {
      return GetItems(sender).OfType<SearchResultData>();
    }

    private void ShowDebugInformationMenuItem_Click(object sender, RoutedEventArgs e)
    {
      // Copies the clicked item's Header when it is a string, such as the UID that OnLoaded placed
      // there.
      Clipboard.SetText((sender as MenuItem)?.Header as string);
    }
  }
}
