/*
 * Turns a captured item into the record-video menu caption. Items backed by a CaptureCoreItem get
 * the formatted caption, filled with frame size, the file's container and the current video
 * profile extension. Anything else gets the plain caption.
 */
using TormeraComponents;
using Capture;
using CaptureCore;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;

namespace CytaRo
{
    public class CommandMenuVideoToDownloadingFormatInfoConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                var capturedItem = value as CapturedItem;
                if (capturedItem != null)
                {
                    var coreItem = capturedItem.CoreItem as CaptureCoreItem;
                    if (coreItem != null)
                    {
                        var resolution = coreItem.VideoFrameSize;
                        var container = string.Empty;
                        // Failures while extracting the extension are swallowed, so the caption is
                        // still built with an empty container.
                        try
                        {
                            if (!string.IsNullOrEmpty(coreItem.FileName))
                            {
                                // The extension loses its dot and is upper-cased; for example, a
                                // file name ending in .mp4 gives MP4. Without a file name the
                                // container stays empty.
                                container = Path.GetExtension(coreItem.FileName)?.Replace(".", string.Empty)?.ToUpper();
                            }
                        }
                        catch { }
                        return string.Format(
                            GUIUtils.GetStringResource("RecordChoices_RecordVideo_WithFormat"), resolution,
                            container, EncodingProfilesDataModel.Instance.CurrentVideoProfileExtension);
                    }
                }
            }
            return GUIUtils.GetStringResource("RecordChoices_RecordVideo");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way only, so converting a caption back to a captured item
            // throws.
            throw new NotSupportedException("CommandMenuVideoToDownloadingFormatInfoConverter ConvertBack not supported!");
        }

        #endregion
    }
}
