/*
 * Chooses the caption for the video miniwindow's footer button: Cancel, Stop or Stop and Close. It
 * works from the window state plus four flags for broadcast, output, local display and whether
 * cancel is allowed for the close button. Any input that is missing, unset or of the wrong type
 * gives Cancel. Unlike the other converters, it looks up the caption resources on every call.
 */
using CytaRo.TabCapture.Video.Model;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using TormeraCapture.Video.Model.VideoRecording;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
    public class VideoMiniwindowFooterButtonContentMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // All five bindings must be present and set; otherwise control falls through to the
            // Cancel fallback at the end.
            if ((values is not null)
                && values.Length >= 5
                && (values[0] != DependencyProperty.UnsetValue)
                && (values[1] != DependencyProperty.UnsetValue)
                && (values[2] != DependencyProperty.UnsetValue)
                && (values[3] != DependencyProperty.UnsetValue)
                && (values[4] != DependencyProperty.UnsetValue))
            {
                // Check Value ranges
                // [0]
                SaveVideosSessionWindowState miniwindowState;
                // Each value is checked by type before it is unboxed, so a wrong-typed binding
                // returns Cancel instead of throwing.
                object value0 = values[0];
                if (value0 is SaveVideosSessionWindowState)
                    miniwindowState = (SaveVideosSessionWindowState)value0;
                else
                    return GUIUtils.GetStringResource("CaptureSession_Action_Cancel");

                // [1]
                bool hasBroadcast;

                object value1 = values[1];
                if (value1 is bool)
                    hasBroadcast = (bool)value1;
                else
                    return GUIUtils.GetStringResource("CaptureSession_Action_Cancel");

                // [2]
                bool hasOutput;

                object value2 = values[2];
                if (value2 is bool)
                    hasOutput = (bool)value2;
                else
                    return GUIUtils.GetStringResource("CaptureSession_Action_Cancel");

                // [3]
                bool hasLocalDisplay;

                object value3 = values[3];
                if (value3 is bool)
                    hasLocalDisplay = (bool)value3;
                else
                    return GUIUtils.GetStringResource("CaptureSession_Action_Cancel");

                // [4]
                bool isCancelAllowedForCloseButton;

                object value4 = values[4];
                if (value4 is bool)
                    isCancelAllowedForCloseButton = (bool)value4;
                else
                    return GUIUtils.GetStringResource("CaptureSession_Action_Cancel");

                // Determine result
                if (miniwindowState == SaveVideosSessionWindowState.SaveVideosSessionWindowStateFinished)
                {
                    // Reached only in the Finished state; every other window state returns Cancel.
                    // A broadcast always gives Stop, whatever the other flags are.
                    if (hasBroadcast)
                        return GUIUtils.GetStringResource("CaptureSession_Action_Stop");
                    else if (hasOutput)
                    {
                        // Output without a broadcast gives Stop and Close only when there is a
                        // local display and cancel is allowed. For example, Finished with no
                        // broadcast, output true, local display true and cancel not allowed gives
                        // Cancel.
                        if (hasLocalDisplay && isCancelAllowedForCloseButton)
                            return GUIUtils.GetStringResource("CaptureSession_Action_StopAndClose");
                        else
                            return GUIUtils.GetStringResource("CaptureSession_Action_Cancel");
                    }
                    else
                        return GUIUtils.GetStringResource("CaptureSession_Action_Stop");
                }
                else
                    return GUIUtils.GetStringResource("CaptureSession_Action_Cancel");
            }
            // This is the fallback for a null array, fewer than five values, or any unset value.
            return GUIUtils.GetStringResource("CaptureSession_Action_Cancel");
        }


        /// <summary>
        /// Only one-way bindings are supported; converting back always throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("VideoMiniwindowFooterButtonContentMultiConverter ConvertBack not supported!");
        }
    }
}
