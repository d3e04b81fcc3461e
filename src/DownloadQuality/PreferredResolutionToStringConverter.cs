/*
 * One-way converter that maps each PreferredVideoResolution value to a string-resource key and
 * returns the localized text found under that key.
 */
using static ManagedConfig.CaptureConfig;
using BelsaTra.Utils;

namespace CytaRo.DownloadQuality
{
    public class PreferredResolutionToStringConverter : CytaRo.Converters.OneWayConverter<PreferredVideoResolution>
    {
        protected override object Convert(PreferredVideoResolution value, object parameter)
        {
            string tmpText;
            if (value == PreferredVideoResolution.Lowest) tmpText = "PreferredVideoResolution_Lowest";
            else if (value == PreferredVideoResolution.Highest) tmpText = "PreferredVideoResolution_Highest";
            else if (value == PreferredVideoResolution.MaxHD) tmpText = "PreferredVideoResolution_MaxHD";
            else if (value == PreferredVideoResolution.MaxFullHD) tmpText = "PreferredVideoResolution_MaxFullHD";
            else if (value == PreferredVideoResolution.MaxQuadHD) tmpText = "PreferredVideoResolution_MaxQuadHD";
            else if (value == PreferredVideoResolution.MaxUltraHD) tmpText = "PreferredVideoResolution_MaxUltraHD";
            else
            {
                // Any enum value without a branch above throws, so a new value needs its own key
                // here and a matching string resource.
                throw new System.NotSupportedException($"{nameof(PreferredVideoResolution)}.{value} is not yet implemented in {nameof(PreferredResolutionToStringConverter)}.");
            }

            // For example MaxHD looks up the resource named PreferredVideoResolution_MaxHD.
            return GUIUtils.GetStringResource(tmpText);
        }
    }
}
