/*
 * Builds summary text from an EncodingQuality's sample rate. A null quality yields an empty
 * string. Otherwise the rate in Hz is divided by 1000, rounded to one decimal and inserted into a
 * localized format.
 */
using CytaRo.Converters;
using System;

namespace CytaRo.EncodingProfiles
{
    // converts Max allowed encoding quality to Summary quality/sample-rate string
    class MaxAllowedEncodingQualityToSummaryTextConverter : OneWayConverter<TormeraComponents.EncodingQuality>
    {
        static readonly string LosslessSampleRateFormat = BelsaTra.Utils.GUIUtils.GetStringResource("Lossless_SampleRate_Format_Text");

        protected override object Convert(TormeraComponents.EncodingQuality value, object parameter)
        {
            String result = String.Empty;

            if (value != null)
            {
                var quality = value;
                // The cast to double keeps the fraction: 44100 gives 44.1 and 96000 gives 96,
                // where integer division would give 44.
                var sampleRateUiDown = Math.Round((double)quality.QualityProfile.EncodingProfileSettings.EncodingProfileSampleRate / 1000, 1);
                result = string.Format(LosslessSampleRateFormat, sampleRateUiDown);
            }
            return result;
        }
    }
}
