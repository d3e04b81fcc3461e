/*
 * Builds the display title for one media item from six or eight bound values and returns it as a
 * string. If values[0] holds non-blank text, that trimmed text is used, and when exactly eight
 * values are bound, positive season and episode numbers from values[6] and values[7] are put in
 * front of it. Otherwise the title is values[1] followed directly by values[2]. Each of the three
 * flags in values[3] to values[5] adds its own run of leading spaces. ConvertBack is not
 * supported.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.MediaManager
{
  public class GetMaeItemTitleConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // All five type checks must pass. values[0] is tested on its own below, so it may be null.
      // Example: [null, "Song", "Band", false, false, false] gives "SongBand".
      if (values.Length >= 6 && values[1] is string vTitle && values[2] is string vArtistName &&
        values[3] is bool isHeaderExpandArrowCollapsed &&
        values[4] is bool isBottomControlVisible &&
        values[5] is bool isDisplayedTrackInfoCollapsed)
      {
        StringBuilder output = new StringBuilder();
        // The space runs are added in the order values[3], values[5], values[4], and only for
        // flags that are true. With all three false, nothing is added.
        output.Append($"{(isHeaderExpandArrowCollapsed ? "    " : "")}{(isDisplayedTrackInfoCollapsed ? "       " : "")}{(isBottomControlVisible ? "      " : "")}");

        // Text that is only whitespace counts as absent, so the code falls back to the title and
        // artist.
        if (values[0] is string s && s.Trim() != string.Empty)
        {
          // Season and episode apply only when exactly eight values are bound, and each is skipped
          // when it is zero or less. Example: season 2, episode 5 and " Pilot " give the formatted
          // season text, a space, the formatted episode text, a space, then "Pilot".
          if (values.Length == 8 && values[6] is int seasonNo && seasonNo > 0)
          {
            output.Append(string.Format(GUIUtils.GetStringResource("EditMode_Prompt_SeasonNoStringFormat") + " ", seasonNo));
          }

          if (values.Length == 8 && values[7] is int episode && episode > 0)
          {
            output.Append(string.Format(GUIUtils.GetStringResource("EditMode_Prompt_EpisodeNoStringFormat") + " ", episode));
          }

          output.Append(s.Trim());
        }
        else
        {
          // The two strings are joined with no separator. Both passed the type checks, so neither
          // is null here.
          output.Append(vTitle + vArtistName);
        }

        return output.ToString();
      }
      // Fallback when the values are too few or have the wrong types: values[0] is returned
      // unchanged, whatever its type, or null for an empty array.
      return values.FirstOrDefault();
    }


    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }

}
