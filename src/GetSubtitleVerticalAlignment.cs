/*
 * Maps a subtitle position to a WPF vertical alignment for one-way bindings, sorting the nine
 * positions into top, center and bottom rows and ignoring their column.
 */
using System;
using System.Windows.Data;
using ManagedConfig;
using static ManagedConfig.PlayerConfig;

namespace CytaRo
{
  [ValueConversion(typeof(SubtitlePositions), typeof(System.Windows.VerticalAlignment))]
  public class GetSubtitleVerticalAlignment : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // A value that is not a SubtitlePositions, including null, falls through to the Bottom
      // default below.
      if (value is SubtitlePositions subtitlePosition)
      {
        // Example: LeftCenter gives Center, TopRight gives Top and BottomLeft gives Bottom.
        switch (subtitlePosition)
        {
          case SubtitlePositions.LeftCenter:
          case SubtitlePositions.RightCenter:
          case SubtitlePositions.Center:
            return System.Windows.VerticalAlignment.Center;
          case SubtitlePositions.Top:
          case SubtitlePositions.TopLeft:
          case SubtitlePositions.TopRight:
            return System.Windows.VerticalAlignment.Top;
          case SubtitlePositions.BottomLeft:
          case SubtitlePositions.BottomRight:
          case SubtitlePositions.Bottom:
            return System.Windows.VerticalAlignment.Bottom;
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
