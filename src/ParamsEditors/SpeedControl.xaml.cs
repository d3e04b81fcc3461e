/*
 * Dial control whose only state is a double Value, registered without metadata so it defaults to 0
 * and has no change callback; drawing comes from XAML bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors
{
	public partial class SpeedControl : UserControl
	{
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(SpeedControl));

        public SpeedControl()
        {
            InitializeComponent();
        }

        public double Value   {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
