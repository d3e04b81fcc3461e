/*
 * Picks the frame-size text shown for a captured item. While a direct-link download is starting,
 * it shows the localized name of the preferred download resolution from the capture configuration.
 * In every other case it passes the bound frame-size string through unchanged. GetResourceKey
 * turns the resolution enum value into the string resource key that is looked up.
 */
using System;
using CytaRo.Converters;
using CaptureCore;
using ManagedConfig;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
    public class CoreItemVideoFrameSizeConverter : OneWayMultiConverter<bool, ItemRecordingState, string>
    {
        protected override object Convert(bool directLinkDownloading, ItemRecordingState recordingState, string videoFrameSize, object parameter)
        {
            // Both conditions must hold: with directLinkDownloading true but any state other than
            // Starting, the bound videoFrameSize is returned as is.
            if (directLinkDownloading && recordingState == ItemRecordingState.Starting)
            {
                // show what is already set for download
                return GUIUtils.GetStringResource(GetResourceKey(CaptureConfig.Instance.PreferredDownloadResolution));
            }
            else
            {
                // show what was dowloaded or analyzed
                return videoFrameSize;
            }
        }

        /// <summary>
        /// Maps each resolution value to a fixed resource key; any enum value without a case here
        /// throws NotImplementedException, so a new resolution needs a case added.
        /// </summary>
        private static string GetResourceKey(CaptureConfig.PreferredVideoResolution resolution)
        {
            switch (resolution)
            {
                case CaptureConfig.PreferredVideoResolution.Lowest:
                    return "CaptureVideo_PreferredVideoResolution_Lowest";
                case CaptureConfig.PreferredVideoResolution.Highest:
                    return "CaptureVideo_PreferredVideoResolution_Highest";
                case CaptureConfig.PreferredVideoResolution.MaxHD:
                    return "CaptureVideo_PreferredVideoResolution_MaxHD";
                case CaptureConfig.PreferredVideoResolution.MaxFullHD:
                    return "CaptureVideo_PreferredVideoResolution_MaxFullHD";
                case CaptureConfig.PreferredVideoResolution.MaxQuadHD:
                    return "CaptureVideo_PreferredVideoResolution_MaxQuadHD";
                case CaptureConfig.PreferredVideoResolution.MaxUltraHD:
                    return "CaptureVideo_PreferredVideoResolution_MaxUltraHD";
                default:
                    throw new NotImplementedException($"{nameof(CaptureConfig.PreferredVideoResolution)}.{resolution} is not implemented yet.");
            }
        }
    }
}
