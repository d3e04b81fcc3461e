/*
 * Maps each AutoDetectionRange value to a display name for one-way bindings. The six localized
 * names are looked up from string resources once, when the class is first used, and kept in static
 * fields for the life of the process. Convert is a plain switch with one case per range. Any value
 * not covered, such as an integer cast to the enum, falls to the default and yields a fixed
 * English text.
 */
using System;
using TormeraComponents;
using CytaRo.Converters;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    // converts qualities' range to UI text
    class AutoDetectionRangeToNameConverter : OneWayConverter<AutoDetectionRange>
    {
        /// <summary>
        /// This text is not taken from resources. It is shown only for enum values outside the six
        /// handled cases.
        /// </summary>
        const String UnknownRange = "Unknown range";
        /// <summary>
        /// Static readonly fields are resolved once at type initialization, so a resource change
        /// later at runtime is not picked up.
        /// </summary>
        static readonly string RangeNameLossy_Low = GUIUtils.GetStringResource("AutoQuality_RangeName_Lossy_Lower_Text");
        static readonly string RangeNameLossy_Better = GUIUtils.GetStringResource("AutoQuality_RangeName_Lossy_Better_Text");
        static readonly string RangeNameLossless_44100 = GUIUtils.GetStringResource("AutoQuality_RangeName_Lossless_44100_Text");
        static readonly string RangeNameLossless_48000 = GUIUtils.GetStringResource("AutoQuality_RangeName_Lossless_48000_Text");
        static readonly string RangeNameLossless_96000 = GUIUtils.GetStringResource("AutoQuality_RangeName_Lossless_96000_Text");
        static readonly string RangeNameLossless_192000 = GUIUtils.GetStringResource("AutoQuality_RangeName_Lossless_192000_Text");

        protected override object Convert(AutoDetectionRange value, object parameter)
        {
            String result;
            // Each named range maps to exactly one cached string. For example, Lossless_48000
            // returns the resource text stored in RangeNameLossless_48000.
            switch (value)
            {
                case AutoDetectionRange.Lossy_Low:
                    result = RangeNameLossy_Low;
                    break;
                case AutoDetectionRange.Lossy_Better:
                    result = RangeNameLossy_Better;
                    break;
                case AutoDetectionRange.Lossless_44100:
                    result = RangeNameLossless_44100;
                    break;
                case AutoDetectionRange.Lossless_48000:
                    result = RangeNameLossless_48000;
                    break;
                case AutoDetectionRange.Lossless_96000:
                    result = RangeNameLossless_96000;
                    break;
                case AutoDetectionRange.Lossless_192000:
                    result = RangeNameLossless_192000;
                    break;
                // This branch keeps the binding from getting null when the enum gains members or
                // receives an out-of-range value.
                default:
                    result = UnknownRange;
                    break;
            }
            return result;
        }
    }
}
