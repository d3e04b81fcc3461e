/*
 * Multi-binding converter that produces a display title for a subtitle file: the given title, or,
 * when it is empty, a numbered fallback formatted from a string resource.
 */
using static MediaManager.ViewModel.SubtitlesEditorVm;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    public class GetSubtitleTitleConverter : IMultiValueConverter
    {
        public object? Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture)
        {
            // Expects the file, the wrappers and the title in that order. Any other input yields
            // null.
            if (values.Length >= 3 && values[0] is global::MediaManager.SubtitleFile subtitleFile && values[1] is IEnumerable<SubtitleFileWrapper> subtitleFileWrappers)
            {
                var title = values[2] as string;
                if (string.IsNullOrEmpty(title))
                {
                    // The number is the file's 1-based position among the wrappers, so the third
                    // wrapper gives 3. A file that is not in the list gives 0.
                    return string.Format(GUIUtils.GetStringResource("SearchSubtitles_FallbackTitle"), subtitleFileWrappers.Select(w => w.SubtitleFile).ToList().IndexOf(subtitleFile) + 1);
                }
                return title;
            }
            return null;
        }

        public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
