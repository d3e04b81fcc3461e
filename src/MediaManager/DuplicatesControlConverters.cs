/*
 * Multi-binding converters for the duplicates panel. Two compute placement offsets from
 * TranslatePoint between two elements. The other two ask a MediaTrack about a file and yield null
 * when the track is null.
 */
using CytaRo.Converters;
using MediaManager.ViewModel;
using System.Windows;

namespace CytaRo.MediaManager;

public class GetExpandedContentTopMarginConverter
    : OneWayMultiConverter<FrameworkElement, FrameworkElement>
{
    protected override object? Convert(FrameworkElement child, FrameworkElement listboxItem, object _)
    {
        double parentHeight = listboxItem.ActualHeight;
        // Position of the child's top-left corner in listboxItem's coordinates; default is the
        // point (0,0).
        var childPosition = child.TranslatePoint(default, listboxItem);

        double result = parentHeight - childPosition.Y;
        return result;

    }
}
public class GetExpandedContentLeftMarginConverter
    : OneWayMultiConverter<FrameworkElement, FrameworkElement>
{
    protected override object? Convert(FrameworkElement child, FrameworkElement parent, object _)
    {
        var childPosition = child.TranslatePoint(default, parent);
        return -childPosition.X;
    }
}
public class IsDuplicateOnLocalCollectionConverter
    : OneWayMultiConverter<MediaTrack?, MediaFileVm>
{
    protected override object? Convert(MediaTrack? track, MediaFileVm file, object __)
    {
        // Null-conditional call: a null track returns null, not false.
        return track?.ExistsLocally(file);
    }
}
public class IsLastFileSameVersionConverter
    : OneWayMultiConverter<MediaTrack?, MediaFileVm>
{
    protected override object? Convert(MediaTrack? track, MediaFileVm file, object __)
    {
        return track?.IsLastFileSameVersion(file);
    }
}
