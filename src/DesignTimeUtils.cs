/*
 * Generates placeholder view-model data for designer previews. fillItem sets every text field of
 * one item from a prefix and an index and derives its flags from that index. fillList builds two
 * folder entries for the Folder view and twelve items for other views. The UVListViewModel
 * overload builds such a list, assigns it and selects its second item.
 */
using System;
using MOP;

namespace CytaRo
  {
  /// <summary>
  /// fill design-time data model with data that is template of final data
  /// for checking metro-UI of views 
  /// </summary>
  internal static class DesignTimeUtils
    {
    public static void fillItem(UVItemViewModel item, string prefix, int idx, MoView viewType)
      {
      item.Text = prefix + idx;
      item.ItemInfo.PureTitle = "pure title " + idx;
      item.ItemInfo.TitleSuffix = "suffix " + idx;
      item.ItemInfo.Artist = "artist " + idx;
      item.ItemInfo.AlbumArtist = "album artist " + idx;
      item.ItemInfo.Album = "album " + idx;
      // Fields are built by appending the index, so indexes of 10 or more give longer values;
      // index 12 gives Year "20012".
      item.ItemInfo.Year = "200" + idx;
      item.ItemInfo.TrackNumber = "" + idx;
      item.ItemInfo.Genre = "genre " + idx;
      // Single-digit indexes are padded with a zero: index 3 gives "11:03", and index 12 gives
      // "11:12".
      item.ItemInfo.SongDuration = "11:" + (idx > 9 ? "" : "0") + idx;
      item.ItemInfo.RecordingTime = "12/22/2012 12:1" + idx + " PM";
      item.ItemInfo.Bitrate = "10" + idx + " kb/s";
      item.ItemInfo.Size = idx + "." + idx + " MB";
      item.ItemInfo.Path = "path " + idx;
      item.ItemInfo.Format = "ext" + idx;
      item.ItemInfo.Source = "source source source source source source source source " + idx;

      item.ItemInfo.MovieActors = "actors" + idx;
      item.ItemInfo.MovieDirectors = "directors" + idx;
      item.ItemInfo.MovieProducers = "producers" + idx;
      item.ItemInfo.MovieWriters = "writers" + idx;
      item.ItemInfo.MovieStudio = "studio" + idx;

      item.ItemInfo.TvShow = "show" + idx;
      item.ItemInfo.TvSeasonNumber = "season number" + idx;
      item.ItemInfo.TvEpisodeNumber = "episode number" + idx;
      item.ItemInfo.TvNetworkName = "network name" + idx;

      // Flags follow the index so lists show a mix. Index 6 needs tagging and has visible, deleted
      // duplicates; index 1 has none of these flags.
      item.TaggingRequired = (idx % 3 == 0);
      item.HasDuplicates = idx % 2 == 0;
      item.DuplicatesCount = idx;
      item.IsDuplicateVisible = idx % 2 == 0;
      item.IsDuplicateDeleted = idx % 3 == 0;

      // fillList uses indexes from 1 upward, so none of the items it creates is marked as playing.
      item.IsPlaying = ( idx == 0);
      // Indexes 1, 4, 7 and 10 get super quality and the rest low. Outside the Duplicates view,
      // fillList later overwrites quality for every item except the first.
      item.Quality = ((idx %3) == 1) ? QualityTypes.super : QualityTypes.low;
      // Index 3 gives "303".
      item.QualityScore = (idx * 100 + idx).ToString();

      // Other views leave InfoColumnText unset.
      switch (viewType)
        {
        case MoView.Albums:
          item.InfoColumnText = item.ItemInfo.Year;
          break;
        case MoView.Audio:
        case MoView.Tags:
          item.InfoColumnText = item.ItemInfo.SongDuration;
          break;        
        }

      }

    public static void fillList(UVItemListViewModel list, MoView viewType, bool addHeaders)
      {
      // Colors by view: Audio makes all three groups normal and Tags makes all three green. Other
      // views use normal for the first item, green for the second and light gray for the ten loop
      // items.
      ItemTextColorType textColor1 = (viewType == MoView.Tags) ? ItemTextColorType.green : ItemTextColorType.normal;
      ItemTextColorType textColor2 = (viewType == MoView.Audio) ? ItemTextColorType.normal : ItemTextColorType.green;
      ItemTextColorType textColor3 = (viewType == MoView.Audio || viewType == MoView.Tags) ? textColor1 : ItemTextColorType.lightgray;

      bool isDuplicate = viewType == MoView.Duplicates;
      // The Folder view gets only two root folder entries and skips the generic items.
      if (viewType == MoView.Folder)
        {
        UVItemViewModel item = new UVItemViewModel();
        item.Type = ItemTypes.FolderName;
        item.Text = @"d:\root1";
        item.TextColorType = textColor1;
        list.Add(item);

        item = new UVItemViewModel();
        item.Type = ItemTypes.FolderName;
        item.Text = @"d:\root2";
        item.TextColorType = textColor2;
        list.Add(item);
        }
      else
        {
        string prefix= "file";
        ItemTypes itemType = ItemTypes.track;

        // Views not listed keep the track type and the "file" prefix; Duplicates uses the video
        // type.
        switch (viewType)
          {
          case MoView.Genres:
            itemType = ItemTypes.genre;
            prefix = "genre";
            break;

          case MoView.Artists:
            itemType = ItemTypes.artist;
            prefix = "artist";
            break;

          case MoView.Albums:
            itemType = ItemTypes.album;
            prefix = "album";
            break;

          case MoView.Categories:
            itemType = ItemTypes.category;
            prefix = "category";
            break;

          case MoView.Audio:
          case MoView.Tags:
            itemType = ItemTypes.track;
            prefix = "file";
            break;

          case MoView.Video:
            itemType = ItemTypes.video;
            prefix = "video";
            break;

          case MoView.Duplicates:
            itemType = ItemTypes.video;
            prefix = "duplicate";
            break;
          }

        UVItemViewModel item;

        item = new UVItemViewModel();
        fillItem(item, prefix, 1, viewType);
        // The first item is a header only when headers are requested and the view is not Video,
        // Genres or Duplicates, and its IsChecked is null.
        item.IsHeaderItem = addHeaders && (viewType != MoView.Video) && (viewType != MoView.Genres) && (viewType != MoView.Duplicates);
        item.TextColorType = textColor1;
        item.IsChecked = null;
        list.Add(item);

        // second artis as group header item does not have number of tracks - just to see how it looks
        item = new UVItemViewModel();
        // The second item is always a NotTagged track, whatever the view.
        item.Type = ItemTypes.track;
        item.Action = ItemActions.NotTagged;
        fillItem(item, prefix, 2, viewType);
        if (!isDuplicate)
          item.Quality = QualityTypes.avghigh;
        item.TextColorType = textColor2;
        list.Add(item);

        // add items from other actions
        for (int i = 0; i < 10; ++i)
          {
          item = new UVItemViewModel();
          // The loop items at i = 0 and i = 5 (indexes 3 and 8) become headers when addHeaders is
          // set.
          if (i % 5 == 0)
          {
            item.IsHeaderItem = addHeaders;
          }
          item.Type = itemType;
          // Actions cycle through numeric values 0 to 6, so i = 7 wraps back to 0.
          item.Action = (ItemActions)(i % 7);
          fillItem(item, prefix, i + 3, viewType);
          if (!isDuplicate)
            item.Quality = QualityTypes.high;
          item.TextColorType = textColor3;
          list.Add(item);
          } 
        }
      }

    public static void fillList(UVListViewModel vm, MoView viewType, bool addHeaders)
      {
      UVItemListViewModel list = new UVItemListViewModel();
      fillList(list, viewType, addHeaders);

      vm.Items = list;
      // Selects the second item; every list fillList builds has at least two entries.
      vm.SelectedItems.Add(vm.Items[1]);
      // Callers may change this afterwards, as the cover list view model does by turning check
      // boxes off.
      vm.HasCheckBoxes = true;
      }
    }
  }
