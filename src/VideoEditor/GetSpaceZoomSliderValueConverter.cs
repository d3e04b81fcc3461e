/*
 * Returns null for every input value, so the bound target receives null.
 */
using CytaRo.Converters;

namespace CytaRo.VideoEditor
{
    public class GetSpaceZoomSliderValueConverter : OneWayConverter<double>
    {
        protected override object Convert(double value, object parameter)
        {
            return null;
        }
    }
}
