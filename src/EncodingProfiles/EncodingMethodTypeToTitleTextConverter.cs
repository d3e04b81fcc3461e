/*
 * Maps an EncodingMethodType to the title shown for it. Titles come from string resources that are
 * read once into static fields, so Convert only picks a cached string. Several method types share
 * one title, and unmatched types fall back to a fixed English text.
 */
using TormeraComponents;
using CytaRo.Converters;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    internal class EncodingMethodTypeToTitleTextConverter : OneWayConverter<EncodingMethodType>
    {
        /// <summary>
        /// A literal rather than a resource, so this fallback text is not localized.
        /// </summary>
        private const string UnknownMethod = "Unknown method";
        
        private static readonly string PerSourceTitle =
            GUIUtils.GetStringResource("EncodingMethod_Record_PerSource_Text");
        private static readonly string AutomaticOnAudioTitle =
            GUIUtils.GetStringResource("EncodingMethod_Record_AutomaticOnAudio_Text");
        private static readonly string GeneralLossyTitle =
            GUIUtils.GetStringResource("EncodingMethod_General_Lossy_Text");
        private static readonly string GeneralLosslessTitle =
            GUIUtils.GetStringResource("EncodingMethod_General_Lossless_Text");
        private static readonly string OriginalFormatTitle =
            GUIUtils.GetStringResource("EncodingMethod_Download_OriginalFormat_Text");
        private static readonly string DownloadLossyTitle =
            GUIUtils.GetStringResource("EncodingMethod_Download_LossyEncoding_Text");
        private static readonly string AutomaticOnInputTitle =
            GUIUtils.GetStringResource("EncodingMethod_Converter_AutomaticOnInput_Text");

        /// <summary>
        /// The parameter is ignored; the result depends only on the enum value.
        /// </summary>
        protected override object Convert(EncodingMethodType value, object a)
        {
            return GetMethodTitleByType(value);
        }
        
        /// <summary>
        /// Unknown and any value outside the listed cases both end at UnknownMethod.
        /// </summary>
        private static string GetMethodTitleByType(EncodingMethodType methodType)
        {
            // Example: ConverterLossy maps to the same GeneralLossyTitle as GeneralLossy, and
            // ConverterLossless maps to GeneralLosslessTitle, so each pair shows identical text.
            return methodType switch
            {
                EncodingMethodType.PerSource => PerSourceTitle,
                EncodingMethodType.AutomaticOnAudio => AutomaticOnAudioTitle,
                EncodingMethodType.GeneralLossy or EncodingMethodType.ConverterLossy => GeneralLossyTitle,
                EncodingMethodType.GeneralLossless or EncodingMethodType.ConverterLossless => GeneralLosslessTitle,
                EncodingMethodType.DownloadOriginalContainerWithMetadata => OriginalFormatTitle,
                EncodingMethodType.DownloadLossy => DownloadLossyTitle,
                EncodingMethodType.AutomaticOnInput => AutomaticOnInputTitle,
                EncodingMethodType.Unknown => UnknownMethod,
                _ => UnknownMethod
            };
        }
    }
}
