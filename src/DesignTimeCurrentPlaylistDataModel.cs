/*
 * Sample current playlist for the designer: one track row per ItemTypes value, grouped under
 * artist header rows, with quality, playing state and color cycled by the running item number.
 */
using System;
using MOP;
using GlobalPlayer;


namespace CytaRo
{
  public class DesignTimeCurrentPlaylistDataModel : CurrentPlaylistDataModel
  {
    private void AddGroup(string text)
    {
      MiniPlayerBaseItem item = new MiniPlayerBaseItem();
      item.Type = ItemTypes.artist;
      item.ItemText = text;
      ItemsList.Add(item);
    }

    private void AddItem(ItemTypes itemType, string text, string songDuration, QualityTypes quality, bool isPlaying, ItemTextColorType colorType)
    {
      MiniPlayerItem item = new MiniPlayerItem();
      item.Type = itemType;
      item.ItemText = text;
      item.Quality = quality;
      item.ItemInfo.SongDuration = songDuration;
      item.IsPlaying = isPlaying;
      item.TextColorType = colorType;
      ItemsList.Add(item);
    }

    public DesignTimeCurrentPlaylistDataModel()
    {
      EmptyListText = "This is the text that appears when there are no items in the current list.";
      CurrentPlaylistName = "My new playlist";
      HasCheckBoxes = true;

      int numGroups = 0;
      int numItems = 0;
      string groupText = "Artist";

      foreach (ItemTypes type in Enum.GetValues(typeof(ItemTypes)))
        {
        // A new header is added before every fifth item. Example: at 0 groups and 0 items, "Artist
        // 1" is added; after items 1 to 5, 5 / 5 = 1 >= 1 adds "Artist 2".
        if (numItems / 5 >= numGroups)
          {
            AddGroup(groupText = "Artist " + (++numGroups));
          }
        // Quality and color are the item number modulo the number of enum values, and every third
        // item is marked as playing.
        AddItem(type, groupText + " - Title " + (++numItems), "10:15", (QualityTypes)(numItems % Enum.GetValues(typeof(QualityTypes)).Length), numItems%3 == 0, (ItemTextColorType)(numItems % Enum.GetValues(typeof(ItemTextColorType)).Length));
        }
    }
  }
}
