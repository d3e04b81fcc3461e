using System.Windows;

namespace CytaRo.Converters
{
    /// <summary>
    /// True shows the element and false collapses it; the inverse instance does the opposite.
    /// XAML takes the shared instances by x:Static.
    /// </summary>
    public class BoolVisibilityConverter : OneWayConverter<bool>
    {
        private readonly bool inverse;

        private BoolVisibilityConverter(bool inverse)
        {
            this.inverse = inverse;
        }

        public static BoolVisibilityConverter GetInstance { get; } = new BoolVisibilityConverter(false);

        public static BoolVisibilityConverter GetInverseInstance { get; } = new BoolVisibilityConverter(true);

        protected override object Convert(bool value, object parameter)
        {
            return value != inverse ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
