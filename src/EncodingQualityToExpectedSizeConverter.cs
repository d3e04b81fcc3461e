/*
 * Turns an encoding quality into display text showing its profile's expected size in MB, rounded
 * to one decimal, or a fixed placeholder.
 */
using System;

using TormeraComponents;

using BelsaTra.Utils;

namespace CytaRo
{
    internal class EncodingQualityToExpectedSizeConverter : Converters.OneWayConverter<EncodingQuality>
    {
        protected override object Convert(EncodingQuality value, object p)
        {
            // Null or fake values fall through to the placeholder.
            if (value is { IsFake: false })
            {
                return string.Format(SizeFormat, Math.Round(EncodingProfileHelper.GetExpectedEncodingSizeInMB(value.QualityProfile), 1));
            }

            return UnsetSize;
        }

        private const string UnsetSize = "x.y Mb / min";

        private static readonly string SizeFormat = GUIUtils.GetStringResource("EncodingQuality_ExpectedSize_Format");
    }
}
