/*
 * Builds the summary line shown for an encoding method. It picks the localized title for the
 * method and inserts it into a shared localized format string. Video and converter lossy methods
 * share the general lossy title, and converter lossless shares the general lossless title. All
 * titles and the format are read from resources once, when the class is first used, and are then
 * reused for every conversion.
 */
using TormeraComponents;
using CytaRo.Converters;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles;

internal class EncodingMethodTypeToGlobalSummaryTextConverter: OneWayConverter<EncodingMethodType>
{
	protected override object Convert(EncodingMethodType value, object parameter)
	{
		return GetMethodTitleByType(value);
	}

    /// <summary>
    /// Because this is static readonly, the format is read from resources only once, when the type
    /// is first used.
    /// </summary>
    private static readonly string TextFormat = GUIUtils.GetStringResource("optionsWindow_MusicStreaming_EncodingMethod_Format");

    #region Methods titles

    private static readonly string PerSourceTitle          = GUIUtils.GetStringResource("EncodingMethod_Record_PerSource_Text");
    private static readonly string AutomaticOnAudioTitle   = GUIUtils.GetStringResource("EncodingMethod_Record_AutomaticOnAudio_Text");
    private static readonly string GeneralLossyTitle       = GUIUtils.GetStringResource("EncodingMethod_General_Lossy_Text");
    private static readonly string GeneralLosslessTitle    = GUIUtils.GetStringResource("EncodingMethod_General_Lossless_Text");
    private static readonly string OriginalFormatTitle     = GUIUtils.GetStringResource("EncodingMethod_Download_OriginalFormat_Text");
    private static readonly string DownloadLossyTitle      = GUIUtils.GetStringResource("EncodingMethod_Download_LossyEncoding_Text");
    private static readonly string AutomaticOnInputTitle   = GUIUtils.GetStringResource("EncodingMethod_Converter_AutomaticOnInput_Text");

    #endregion

    /// <summary>
    /// This text is inserted into the format unchanged, so an unmapped method still produces a
    /// formatted line, just with an untranslated title.
    /// </summary>
    private const string UnknownMethod = "Unknown method";

    private static string GetMethodTitleByType(EncodingMethodType methodType)
	{
		// General and converter lossy share one title, as do general and converter lossless; an
		// unmapped value falls back to an untranslated text.
		string methodTitle = methodType switch
		{
			EncodingMethodType.PerSource          => PerSourceTitle,
			EncodingMethodType.AutomaticOnAudio   => AutomaticOnAudioTitle,
			EncodingMethodType.GeneralLossy       => GeneralLossyTitle,
			EncodingMethodType.ConverterLossy     => GeneralLossyTitle,
			EncodingMethodType.GeneralLossless    => GeneralLosslessTitle,
			EncodingMethodType.DownloadOriginalContainerWithMetadata => OriginalFormatTitle,
			EncodingMethodType.DownloadLossy      => DownloadLossyTitle,
			EncodingMethodType.AutomaticOnInput   => AutomaticOnInputTitle,
			EncodingMethodType.ConverterLossless  => GeneralLosslessTitle,
			_                                     => UnknownMethod,
		};

		// The chosen title replaces the placeholder in TextFormat. For example, ConverterLossy
		// gives the format filled with GeneralLossyTitle.
		return string.Format(TextFormat, methodTitle);
	}
}
