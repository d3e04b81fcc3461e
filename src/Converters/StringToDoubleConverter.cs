namespace CytaRo.Converters
{
    /// <summary>
    /// Converter for converting a string value to a Double. Doesn't support ConvertBack.
    /// </summary>
    public class StringToDoubleConverter : StringToValueConverter<double>
    {
    }
}
