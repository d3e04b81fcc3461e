using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591
namespace CytaRo.Converters
{
    public class BoolToStringConverter : BoolToValueConverter<string> { }
    public class BoolToVisibilityConverter : BoolToValueConverter<Visibility> { }
    public class BoolToFontWeightConverter : BoolToValueConverter<FontWeight> { }
    public class BoolToTextDecorationConverter : BoolToValueConverter<TextDecorationCollection> { }
    public class BoolToStyleConverter : BoolToValueConverter<Style> { }
    /// <summary>
    /// This uses string just as BoolToStringConverter does, so its color values are handled as
    /// text.
    /// </summary>
    public class BoolToColorConverter : BoolToValueConverter<string> { }
    public class BoolToIntConverter : BoolToValueConverter<int> { }
    public class BoolToDoubleConverter : BoolToValueConverter<double> { }


}
