/*
 * Turns an audio stream into a display title for bindings. A stream's own title or name is used
 * when it is not null or empty. Otherwise the title is a resource string numbered by the stream's
 * one-based place in its list. A stream that is not in that list gets null, and converting back is
 * not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using TormeraBase.FFMpeg;
using GlobalPlayer;
using BelsaTra.Utils;

namespace CytaRo;

public class GetAudioTitleConverter : IValueConverter, IMultiValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is not VideoFileInfo.AudioStream audioStream ? null : GetTitle(audioStream);
    }

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // The arms are checked in order. A VideoFileInfo.AudioStream in the first slot is titled
        // from its own file's streams. A single value of any other type gives null. Otherwise the
        // first value must be an IAudioStream and the second its stream list, or the result is
        // null.
        return values.Length switch
        {
            < 1 => null,
            >= 1 when values[0] is VideoFileInfo.AudioStream audioStream => GetTitle(audioStream),
            < 2 => null,
            _ when values[0] is IAudioStream audioStream && values[1] is IEnumerable<IAudioStream> allStreams => GetTitle(audioStream, allStreams),
            _ => null
        };
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    public static string GetTitle(VideoFileInfo.AudioStream audioStream)
    {
        if (!string.IsNullOrEmpty(audioStream.Title))
        {
            return audioStream.Title;
        }
        else
        {
            // The position comes from the stream's own VideoInfo list, so no list has to be bound
            // in.
            int index = audioStream.VideoInfo.AudioStreams.ToList().IndexOf(audioStream);
            return GetFallbackTitle(index);
        }
    }
    private static string GetTitle(IAudioStream audioStream, IEnumerable<IAudioStream> allStreams)
    {
        if (!string.IsNullOrEmpty(audioStream.Name))
        {
            return audioStream.Name;
        }
        else
        {
            int index = allStreams.ToList().IndexOf(audioStream);
            return GetFallbackTitle(index);
        }
    }

    private static string GetFallbackTitle(int index)
    {
        // For example, index 0 formats with 1 and index 2 formats with 3, while -1, which IndexOf
        // returns when the stream is not found, gives null.
        return index < 0 ? null : GUIUtils.GetFormatedStringResource("VideoEditor_AudioTrack_FallbackTitle", index + 1);
    }
}
