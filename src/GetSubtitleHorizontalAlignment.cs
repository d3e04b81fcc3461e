/*
 * Maps a subtitle position to a WPF horizontal alignment for one-way bindings, sorting the nine
 * positions into left, center and right columns and ignoring their row.
 */
using System;
using System.Windows.Data;
using ManagedConfig;
using static ManagedConfig.PlayerConfig;

namespace CytaRo
{
  [ValueConversion(typeof(SubtitlePositions), typeof(System.Windows.HorizontalAlignment))]
  public class GetSubtitleHorizontalAlignment : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // A value that is not a SubtitlePositions, including null, skips the switch and falls
      // through to the final return.
      if (value is SubtitlePositions subtitlePosition)
      {
        // Example: BottomLeft and TopLeft both give Left, while Top gives Center; the row part is
        // read by GetSubtitleVerticalAlignment instead.
        switch (subtitlePosition)
        {
          case SubtitlePositions.Center: 
          case SubtitlePositions.Top:
          case SubtitlePositions.Bottom: 
            return System.Windows.HorizontalAlignment.Center;
          case SubtitlePositions.LeftCenter: 
          case SubtitlePositions.TopLeft:
          case SubtitlePositions.BottomLeft:
            return System.Windows.HorizontalAlignment.Left;
          case SubtitlePositions.RightCenter: 
          case SubtitlePositions.TopRight:
          case SubtitlePositions.BottomRight:
            return System.Windows.HorizontalAlignment.Right;
        }
      }
      return System.Windows.VerticalAlignment.Bottom;
    }

    /// <summary>
    /// Only one-way conversion is supported; a binding that writes back will hit this
    /// NotImplementedException.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
