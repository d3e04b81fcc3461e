using System.Windows;

namespace CytaRo.Converters
{
    /// <summary>
    /// Scales the Thickness given as the converter parameter by the bound number, e.g. a
    /// scroll bar's width times (0, 0, 1, 0) gives a right margin of that width.
    /// </summary>
    public class ScaleThicknessConverter : OneWayConverter<double>
    {
        protected override object Convert(double value, object parameter)
        {
            if (parameter is not Thickness t)
                return DoNothing();

            return new Thickness(t.Left * value, t.Top * value, t.Right * value, t.Bottom * value);
        }
    }
}
