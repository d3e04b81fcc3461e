/*
 * Two small helpers for the video capture command menu. The filter passes a queued item only when
 * it is not already at the head of the queue. The converter turns a captured item into a menu
 * caption that names its frame size, its source format and the target profile's extension.
 */
using TormeraComponents;
using Capture;
using CaptureVideoQueuedRecording;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo
{
    public class CommandMenuCaptureVideoQueue_CanMoveToTopOfQueueFilter : ItemFilter<QueuedItem>
    {
        public CommandMenuCaptureVideoQueue Parent { get; internal set; }
        protected override bool PassItem(QueuedItem item)
        {
            // An index above zero means the item sits behind the head. A null anywhere in the
            // chain makes the comparison false, so the item is filtered out.
            return Parent?.CaptureDataModel?.VideoDataModel?.QueuedMode.QueuedItems.GetItemIndexInQueue(item) > 0;
        }
    }

    public class CommandMenuVideoToDonwloadingFormatInfoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, unset and non-CapturedItem values fall through to the generic caption at the
            // end.
            if (value != null && value != System.Windows.DependencyProperty.UnsetValue)
            {
                if (value is CapturedItem those)
                {
                    if (those.CoreItem is CaptureCore.CaptureCoreItem those1)
                    {
                        var format = string.Empty;
                        try
                        {
                            if (!string.IsNullOrEmpty(those1.FileName))
                            {
                                // For "clip.mp4" the extension ".mp4" becomes "MP4". Any exception
                                // here is swallowed and the format stays empty.
                                format = System.IO.Path.GetExtension(those1.FileName)?.Replace(".", string.Empty)?.ToUpper();
                            }
                        }
                        catch { }
                        // The resource string is a format pattern taking the frame size, the
                        // source format and the conversion profile's extension, in that order.
                        return string.Format(GUIUtils.GetStringResource("RecordChoices_RecordVideo_WithFormat"), those1.VideoFrameSize, format, EncodingProfilesDataModel.Instance.ConversionSettings.VideoProfile.FileExtension);
                    }
                }
            }

            return GUIUtils.GetStringResource("RecordChoices_RecordVideo");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("CommandMenuVideoToDonwloadingFormatInfoConverter ConvertBack not supported!");
        }
    }
}
