/*
 * Fixed sample content for the item display in the designer. The constructor fills the inherited
 * fields with sample values so each part of the layout has content, including a multi-line lyrics
 * text, podcast fields and a long headline that shows how clipping looks. The overrides pin the
 * derived flags to constants instead of computing them from that content.
 */
using System.Linq;
using SolneTor;

namespace CytaRo
{
  // Data (contents of the properties) as used for the item display in design mode
  public class ItemDisplayDesignModeData : ItemDisplayData
  {
    public ItemDisplayDesignModeData()
    {
      this.isEditable = false;
      this.isFileNameEditable = true;
      this.headline = "<Headline; can be too long and in that case we only see a part of it>";
      this.isYellowArrowVisible = this.isGreenArrowVisible = true;
      this.artist = "Metallica";
      this.title = "Enter Sandman";
      this.trackNumber = "5/22";
      this.album = "The Black Album";
      this.year = 2000;
      this.genre = "Heavy metal";
      this.bitrate_bps = 128000;
      this.sourceURL = "youtube.com";
      this.lyrics = "Say your prayers little one\nDon't forget my son\nTo include everyone\nI tuck you in\nWarm within\nKeep you free from sin\n'Til the sandman he comes\nSleep with one eye open\nGripping your pillow tight\n\nExit light\nEnter night\nTake my hand\nWe're off to never never-land\n\n";
      this.fileName = "Metallica" + " - " + "Enter Sandman" + ".mp3";
      this.PlayTime = "(1:52)";
      this.VideoResolution = "640x380";
      this.mediaType = "MP3";

      IsAlbumModified = true;

      PodcastEpisodePublishDate = "(13.04.2525)";
      PodcastFirstEpisode = "This has to be a much longer text";

      albumArtist = "Various Artists";
      ItemSourceType = SourceType.Youtube;
    }

    /// <summary>
    /// HasLyrics returns false even though lyrics text is set above, so the lyrics-related state
    /// comes from this constant, not from the field.
    /// </summary>
    override public bool HasLyrics { get { return false; } }
    override public bool IsNonMusicVideo { get { return false; } }
    override public bool IsEditInDialogEnabled { get { return true; } }
    override public bool CanChangeCover { get { return true; } }

    /// <summary>
    /// The setter discards every assignment, so PodcastType always reads as the enum's default
    /// value.
    /// </summary>
    override public ePodcastType PodcastType { get { return default(ePodcastType); } set { } }
  }
}
