/*
 * Turns an options page enum value into the brush for that page's menu entry, for use in WPF
 * bindings. The twelve brushes are plain properties, so each is normally set where the converter
 * is declared as a resource. The conversion is one-way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

using TormeraComponents;

namespace CytaRo.Options
{
  public class MenuColorConverter : IValueConverter
  {
    // Any new Category should have a color!
    // If a new category has no entry here, the new entry will simply be invisible and
    // you will not see a related error message nor the application crashes.

    #region "All Menu Colors"
    public Brush GeneralBrush { get; set; }
    public Brush AccountLicenseBrush { get; set; }
    public Brush UserInterfaceBrush { get; set; }
    public Brush PlayerBrush { get; set; }
    public Brush RadioWishBrush { get; set; }
    public Brush MusicServicesBrush { get; set; }
    public Brush MusicStreamingBrush { get; set; }
    public Brush VideoStreamingBrush { get; set; }
    public Brush StorageOutputBrush { get; set; }
    public Brush AiImproversBrush { get; set; }
    public Brush TelevisionChannelsBrush { get; set; }
    public Brush PodcastsBrush { get; set; }
    #endregion

    public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
    {
      // Null, or any value that is not an OptionsPageTypes, skips the switch and ends in the null
      // return below.
      if (value is OptionsPageTypes)
      {
        OptionsPageTypes menu = (OptionsPageTypes)value;
        switch (menu)
        {
          case OptionsPageTypes.Root:             return GeneralBrush;
          case OptionsPageTypes.Account:          return AccountLicenseBrush;
          case OptionsPageTypes.UserInterface:    return UserInterfaceBrush;
          case OptionsPageTypes.Player:           return PlayerBrush;
          case OptionsPageTypes.RadioWish:        return RadioWishBrush;
          case OptionsPageTypes.MusicServices:    return MusicServicesBrush;
          case OptionsPageTypes.MusicStreaming:   return MusicStreamingBrush;
          case OptionsPageTypes.VideoStreaming:   return VideoStreamingBrush;
          case OptionsPageTypes.TelevisionChannels: return TelevisionChannelsBrush;
          case OptionsPageTypes.AiImprovers:      return AiImproversBrush;
          // FileConversion is the one case whose brush name differs from its enum name. It uses
          // StorageOutputBrush.
          case OptionsPageTypes.FileConversion:   return StorageOutputBrush;
          case OptionsPageTypes.Podcast:          return PodcastsBrush;
        }
      }

      // An enum value with no case here also lands on this return. A binding that gets null paints
      // nothing, so no error appears.
      return null;
    }

    public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
    {
      // The converter is only meant for one-way bindings, so converting back always throws.
      throw new NotImplementedException();
    }
  }
}
