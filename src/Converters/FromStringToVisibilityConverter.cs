namespace CytaRo.Converters
{
    /// <summary>
    /// Converter for conversion a string value into a Visibility. Doesn't support ConvertBack.
    /// </summary>
    public class FromStringToVisibilityConverter : StringToValueConverter<System.Windows.Visibility>
    {
    }
}
