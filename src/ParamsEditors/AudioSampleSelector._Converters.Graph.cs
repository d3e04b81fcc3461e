/*
 * WPF value converters for the audio sample selector's graph and header bindings. They scale
 * frequencies, build spectrogram palettes and backgrounds, size the spectrogram offset row, and
 * compose the display header for an improved item. Most derive from OneWayConverter or
 * OneWayMultiConverter and override a typed Convert, while the palette converter implements
 * IValueConverter directly and refuses ConvertBack. The header converter dispatches on the runtime
 * type of the item's ImproverParams. It delegates to private helpers that read the owning
 * preview's video info or encoding profile and fill localized format strings from GUIUtils. None
 * of the converters keep state between calls.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TormeraBase.FFMpeg;
using CytaRo.Converters;
using ImproveFiles.AudioImprover;
using ImproveFiles.Preview;

namespace CytaRo.ParamsEditors
{
	public class ColorArrayToBitmapPaletteConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The value is cast directly, so the bound value must be a Color array;
			// SpectogramPaletteToBackgroundConverter later indexes the resulting palette.
			return new BitmapPalette((Color[])value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The binding is one-way only, and any attempt to write back throws.
			throw new NotSupportedException();
		}
	}

	public class HzConverter : OneWayConverter<double>
	{
		protected override object Convert(double value, object parameter)
		{
			// Divides by 1000 for display in kHz, so 44100 Hz becomes 44.1.
			return value / 1000d;
		}
	}

	public class ImprovedItemHeaderConverter : OneWayConverter<ImprovedItemBase>
    {
        protected override object Convert(ImprovedItemBase value, object parameter)
        {
            var pluginImprovedItem = value as ImproveFiles.AI.IPluginImprovedItem;
            // The plugin name is null when the item is not a plugin item or has no plugin, and the
            // format strings then receive null.
            string pluginName = pluginImprovedItem?.Plugin?.Name;

            var imageParams = value?.ImproverParams;
            // Dispatch is on the runtime type of the params and the first matching case wins; null
            // params mean the untouched original item.
            switch (imageParams)
            {
                case ImproveFiles.UpscaleVideo.ImproverParams param:
                    return BelsaTra.Utils.GUIUtils.GetFormatedStringResource("UpscaleVideo_UpscaledItem_PluginAndFactor_StringFormat", param.Factor, pluginName);

                case ImproveFiles.MultiplyFps.ImproverParams param:
                    return BelsaTra.Utils.GUIUtils.GetFormatedStringResource("MultiplyVideoFPS_MultipliedItem_PluginAndFactor_StringFormat", param.FpsMultiply, pluginName);

                case ImproveFiles.ColorImprover.ImproverParams:
                    return BelsaTra.Utils.GUIUtils.GetFormatedStringResource("ImproveColors_Hdr", pluginName);

				case ImproveFiles.FaceDetection.ImproverParams:
					return "Detected Faces " + pluginName;

				case ImproveFiles.FaceRestoration.ImproverParams param:
					// The second name is looked up by FaceDetectionPluginId through the plugin
					// manager instance, and string concatenation leaves it empty when no plugin is
					// found.
					return "Restored Faces " + pluginName + ", " + ImproveFiles.AI.PluginManagerWrapper.Instance.FindPlugin(param.FaceDetectionPluginId)?.Name;

				case ImproveFiles.Convert.ImproverParams param:
                    // Passes the owner's Bs as a convert preview so the helper can read the
                    // audio-mode flag and the profile.
                    return GetConvertImprovedHeader(value.Owner.Bs as ImproveFiles.Convert.ConvertPreviewBs, param);

                case ImproveFiles.SampleRate.ImproverParams p:
                    return GetSampleRateDisplayString(pluginName, p);

                case ImproveFiles.LyricsSync.ImproverParams:
                    return pluginName;

                case null:
                    return GetOriginalHeader(value);

                default:
                    // Any other params type yields no header.
                    return null;
            }
        }

        private static string GetOriginalHeader(ImprovedItemBase value)
        {
            // A convert preview gets a header describing the source file; every other owner gets
            // the plain localized Original label.
            return (value?.Owner.Bs is ImproveFiles.Convert.ConvertPreviewBs previewBs
                ? GetConvertOriginalHeader(value, previewBs.ParentBs.IsVideo)
                : BelsaTra.Utils.GUIUtils.GetStringResource("ImprovedItem_Original"));
        }

        private static string GetConvertOriginalHeader(ImprovedItemBase item, bool isVideo)
        {
            var info = item.Owner.Bs.Data.VideoInfo;
            // Takes the extension without its dot and upper-cases it, so a path ending in .flac
            // gives FLAC.
            string ext = System.IO.Path.GetExtension(info.Path).TrimStart('.')
                .ToUpperInvariant();

            if (isVideo) {
                if (info.DefaultVideo != null)
                    return BelsaTra.Utils.GUIUtils.GetFormatedStringResource("ImprovedItem_Original_StringFormat", ext);
            }
            else
            {
                if (info.DefaultAudio is VideoFileInfo.AudioStream s)
                {
                    // Lossless audio shows sample rate and bit depth, and lossy audio shows
                    // bitrate. For example, Framerate 44100 with 16 bits gives "44.1 kHz 16 bit
                    // FLAC", and Bitrate 320000 gives "320 kbps MP3".
                    string formatStr = (s.IsLossless
                        ? $"{s.Framerate / 1000d:0.#} kHz {s.Bits} bit {ext}"
                        : $"{s.Bitrate / 1000d} kbps {ext}");
                    return BelsaTra.Utils.GUIUtils.GetFormatedStringResource("ImprovedItem_Original_StringFormat", formatStr);
                }
            }

            // This is the fallback when video mode has no default video stream or audio mode has
            // no default audio stream.
            return BelsaTra.Utils.GUIUtils.GetStringResource("ImprovedItem_Original");
        }

        private static string GetConvertImprovedHeader(ImproveFiles.Convert.ConvertPreviewBs previewBs, ImproveFiles.Convert.ImproverParams convertParams)
        {
            bool isAudioMode = previewBs.ParentVm.IsAudioMode;
            var profile = ImproveFiles.Preview.ProfileHelper.FindProfile(convertParams.ProfileName, isAudioMode);
            // Audio mode describes the profile's encoding, while video mode shows only its
            // upper-cased container format; a missing profile or missing settings gives a null
            // encoder.
            string encoder = (isAudioMode
                ? GetAudioEncoderDisplayString(profile?.EncodingProfileSettings)
                : profile?.EncodingProfileSettings?.EncodingProfileContainerFormat.ToUpperInvariant());

            return BelsaTra.Utils.GUIUtils.GetFormatedStringResource("ImprovementUC_JobConvert_ImprovedItem_StringFormat", encoder);
        }

        private static string GetAudioEncoderDisplayString(global::EncodingProfiles.IEncodingProfileSettings profileSettings)
        {
            if (profileSettings == null)
                return null;

            // Uses the same lossless/lossy split as the original header, with the sample rate
            // converted from Hz (48000 shows as 48) and the bitrate shown unscaled.
            return (profileSettings.IsLossless
                ? $"{profileSettings.EncodingProfileSampleRate / 1000d:0.#} kHz {profileSettings.EncodingProfileAudioBitsPerSample} bit {profileSettings.EncodingProfileContainerFormat}"
                : $"{profileSettings.EncodingProfileAudioBitRate} kbps {profileSettings.EncodingProfileContainerFormat}");
        }

        public static string GetSampleRateDisplayString(string pluginName, ImproveFiles.SampleRate.ImproverParams sampleRateParams)
        {
            // Builds the encoding-mode part of the header; the plugin name and sample-rate text
            // complete the format arguments.
            string encodingType =
                (sampleRateParams.EncodingType.Value == MediaImprovements.PluginInterfaces.Audio.SampleRate.eSampleRateEncodingType.Overhaul
                    ? BelsaTra.Utils.GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Overhaul")
                    : BelsaTra.Utils.GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Complement"));

            string autoString = BelsaTra.Utils.GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Automatic");
            string arrowString = " ⇨ ";
            // An automatic choice is shown as the localized automatic label, an arrow, then the
            // resolved mode.
            if (sampleRateParams.EncodingType.IsAuto)
                encodingType = autoString + arrowString + encodingType;

            string sampleRate;
            var inputSR = sampleRateParams.InputSampleRate;
            if (!inputSR.IsAuto)
                sampleRate = SampleRate.GetInputSampleRateTextConverter.GetText(inputSR);
            else
            {
                // IsAuto is cleared before formatting. A resolved value of 0 shows only the
                // automatic label; anything else shows label, arrow and formatted rate.
                inputSR.IsAuto = false;
                sampleRate = (inputSR.Value == 0 ? autoString : autoString + arrowString + SampleRate.GetInputSampleRateTextConverter.GetText(inputSR));
            }

            return BelsaTra.Utils.GUIUtils.GetFormatedStringResource("ImproveAudio_ImprovedItem_Plugin_StringFormat", pluginName, encodingType, sampleRate);
        }
    }

    public class FakeConverter : OneWayConverter<object>
    {
        protected override object Convert(object value, object parameter)
        {
            return value;
        }
    }

	#region SpectogramHeightOffsetConverter

	public class SampleRateToHzConverter : OneWayConverter<int>
	{
		protected override object Convert(int sampleRate, object parameter)
		{
			// Half the sample rate is the highest representable frequency (Nyquist), so 44100
			// gives 22050 Hz.
			return sampleRate / 2d;
		}
	}

	public class SpectogramHeightOffsetConverter : OneWayMultiConverter<double, double>
	{
		protected override object Convert(double targetHz, double currentHz, object parameter)
		{
			double ratio = targetHz / currentHz;

			// This is the star height of the offset row. Target 24000 and current 16000 give ratio
			// 1.5, so 0.5*; a ratio at or below 1 gives 0*.
			return new GridLength(Math.Max(0, ratio - 1), GridUnitType.Star);
		}
	} 

	#endregion

	public class SpectogramPaletteToBackgroundConverter : OneWayConverter<BitmapPalette>
	{
		protected override object Convert(BitmapPalette value, object parameter)
		{
			// Uses palette entry 255 as the background, so the palette needs at least 256 colors.
			return new SolidColorBrush(value.Colors[255]);
		}
	}
}
